using System;
using Devart.Shell;
using Devart.SytaTor.Wizards;
using DevExpress.XtraEditors.Controls;

namespace Devart.SytaTor.Compare.Wizards
{
  public class DataComparisonMappingPage : DatabaseComparisonMappingPage
  {
    private DataComparisonMappingPageController controller;

    public DataComparisonMappingPage(IWizard wizard) : base(wizard)
    {
      Wizard.SetProperty("PageComparisonMapping", this);
    }

    public event EventHandler WhereFilterClick;

    public event EventHandler CustomQueryClick;

    public event EventHandler<ChangingEventArgs> ComparisonKeyChanging;

    public event EventHandler ComparisonKeyChanged;

    public event EventHandler ClearWhereFilterClick;

    protected override string ObjectsNotFoundLabelText
    {
      get { return CompareSR.DataComparisonMappingPage_ObjectsNotFound; }
    }

    protected override void LoadStateInternal(bool reload)
    {
      base.LoadStateInternal(reload);
      if (controller == null)
      {
        controller = ((DataComparisonWizard)Wizard).Container.Resolve<DataComparisonMappingPageController>();
        controller.Initialize((SytaTorWizard)Wizard, this, ((DataComparisonWizard)Wizard).Controller.DataComparison, ServiceManager.Messages);
      }
      controller.Load(reload);
    }

    public override void SaveState()
    {
      if (controller != null)
        controller.SaveState();
      base.SaveState();
    }

    public void Unsubscribe()
    {
      if (controller != null)
        controller.SubscribeComparer(false);
    }
  }
}

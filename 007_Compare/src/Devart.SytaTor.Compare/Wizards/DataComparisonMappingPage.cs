using System;
using Devart.Shell;
using Devart.SytaTor.Wizards;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;

namespace Devart.SytaTor.Compare.Wizards
{
  public class DataComparisonMappingPage : DatabaseComparisonMappingPage
  {
    private DataComparisonMappingPageController controller;
    private BarButtonItem biWhereFilter;
    private BarButtonItem biCustomQuery;

    public DataComparisonMappingPage(IWizard wizard) : base(wizard)
    {
      Wizard.SetProperty("PageComparisonMapping", this);
    }

    public event EventHandler WhereFilterClick;

    public event EventHandler CustomQueryClick;

    public event EventHandler<ChangingEventArgs> ComparisonKeyChanging;

    public event EventHandler ComparisonKeyChanged;

    public event EventHandler ClearWhereFilterClick;

    protected override void InitializeComponent()
    {
      base.InitializeComponent();
      biWhereFilter = AddToolBarButton<BarButtonItem>("biWhereFilter", (s, e) => Raise(WhereFilterClick));
      biCustomQuery = AddToolBarButton<BarButtonItem>("biCustomQuery", (s, e) => Raise(CustomQueryClick));
      bar.LinksPersistInfo.Add(new LinkPersistInfo(biWhereFilter));
      bar.LinksPersistInfo.Add(new LinkPersistInfo(biCustomQuery));
    }

    protected override void InitializeStrings()
    {
      base.InitializeStrings();
      biWhereFilter.Caption = CompareSR.DataComparisonMappingPage_WhereFilter;
      biCustomQuery.Caption = CompareSR.DataComparisonMappingPage_CustomQuery;
    }

    private void Raise(EventHandler handler)
    {
      if (handler != null)
        handler(this, EventArgs.Empty);
    }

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

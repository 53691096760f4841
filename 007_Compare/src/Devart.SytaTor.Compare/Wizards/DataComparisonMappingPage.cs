using System;
using System.Data;
using Devart.Shell;
using Devart.SytaTor.Wizards;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace Devart.SytaTor.Compare.Wizards
{
  public class DataComparisonMappingPage : DatabaseComparisonMappingPage
  {
    private DataComparisonMappingPageController controller;
    private BarButtonItem biWhereFilter;
    private BarButtonItem biCustomQuery;
    private DataComparisonRepositoryItemKeys repositoryItemKeys;
    public const string ColumnKey = "columnKey";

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
      dataTable.Columns.Add(ColumnKey, typeof(object));
      repositoryItemKeys = new DataComparisonRepositoryItemKeys();
      repositoryItemKeys.EditValueChanging += OnKeyChanging;
    }

    protected override void InitializeGrid()
    {
      base.InitializeGrid();
      gridView.Columns[ColumnKey].ColumnEdit = repositoryItemKeys;
    }

    protected override void FillNewRow(DataRow newRow, IComparisonObject comparisonObject)
    {
      base.FillNewRow(newRow, comparisonObject);
      newRow[ColumnKey] = comparisonObject;
    }

    private void OnKeyChanging(object sender, ChangingEventArgs e)
    {
      object editor = ((RepositoryItem)sender).OwnerEdit ?? sender;
      if (ComparisonKeyChanging != null)
        ComparisonKeyChanging(editor, e);
      if (!e.Cancel)
        Raise(ComparisonKeyChanged);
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

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using Devart.Shell.Controls;
using Devart.Shell;
using Devart.Shell.Wizards;

namespace Devart.SytaTor.Compare.Wizards
{
  public abstract class DatabaseComparisonMappingPage : WizardPage
  {
    public const string ColumnInclude = "columnInclude";
    public const string ColumnCachedInclude = "columnCachedInclude";
    public const string ColumnObjectName = "columnObjectName";
    public const string ColumnColumns = "columnColumns";
    public const string ColumnValid = "columnValid";
    public const string ColumnAutoMapped = "columnAutoMapped";
    public const string ColumnFullyMapped = "columnFullyMapped";

    protected readonly DataTable dataTable = new DataTable();
    protected CustomGridControl gridControl;
    protected CheckColumnGridView gridView;
    protected BarManager barManager;
    protected BarButtonItem biRefresh;
    protected BarButtonItem biMapTables;
    protected BarButtonItem biUnmapTables;
    protected BarButtonItem biRestore;
    protected BarButtonItem biMapColumns;
    protected BarCheckItem biFilter;
    protected BarCheckItem biFilterIncluded;
    protected BarCheckItem biFilterExcluded;
    protected PopupMenu popupMenu;
    protected BarButtonItem miEditObjectsMapping;
    protected BarButtonItem miEdit;
    protected BarButtonItem miUnmap;
    protected BarButtonItem miUnMapAllButThis;
    protected BarButtonItem miRefresh;
    protected LabelControl lbLoading;
    private readonly Dictionary<string, BarItem> toolBarItems = new Dictionary<string, BarItem>();
    private ProgressBarControl progressBar;
    private LabelControl lbInfo;
    private IStorageComparison comparison;
    private readonly IContainer components = new Container();

    protected DatabaseComparisonMappingPage(IWizard wizard) : base(wizard)
    {
      InitializeComponent();
      InitializeGrid();
      InitializeStrings();
      InitializePopupMenu();
      barManager.EndInit();
    }

    protected virtual void InitializeComponent()
    {
      dataTable.Columns.Add(ColumnInclude, typeof(object));
      dataTable.Columns.Add(ColumnCachedInclude, typeof(bool));
      dataTable.Columns.Add(ColumnObjectName, typeof(string));
      dataTable.Columns.Add(ColumnColumns, typeof(object));
      dataTable.Columns.Add(ColumnValid, typeof(bool));
      dataTable.Columns.Add(ColumnAutoMapped, typeof(bool));
      dataTable.Columns.Add(ColumnFullyMapped, typeof(bool));
      gridView = new CheckColumnGridView();
      gridControl = new CustomGridControl { Dock = DockStyle.Fill, MainView = gridView };
      gridView.CheckChanged += OnGridCheckChanged;
      gridView.DoubleClick += (s, e) => Raise(MapColumns);
      progressBar = new ProgressBarControl { Dock = DockStyle.Bottom, Visible = false };
      lbInfo = new LabelControl { Dock = DockStyle.Bottom, Visible = false };
      lbLoading = new LabelControl { Dock = DockStyle.Top, Visible = false };
      Controls.Add(gridControl);
      Controls.Add(lbLoading);
      Controls.Add(lbInfo);
      Controls.Add(progressBar);
      barManager = new BarManager { Form = this };
      barManager.BeginInit();
      biRefresh = AddToolBarButton<BarButtonItem>("biRefresh", (s, e) => Raise(Refresh));
      biMapTables = AddToolBarButton<BarButtonItem>("biMapTables", (s, e) => Raise(MapTablesClick));
      biUnmapTables = AddToolBarButton<BarButtonItem>("biUnmapTables", (s, e) => Raise(UnMapTablesClick));
      biRestore = AddToolBarButton<BarButtonItem>("biRestore", (s, e) => Raise(ResetClick));
      biMapColumns = AddToolBarButton<BarButtonItem>("biMapColumns", (s, e) => Raise(MapColumns));
      biFilter = AddToolBarButton<BarCheckItem>("biFilter", (s, e) => UpdateFilter());
      biFilterIncluded = AddToolBarButton<BarCheckItem>("biFilterIncluded", (s, e) => UpdateFilter());
      biFilterExcluded = AddToolBarButton<BarCheckItem>("biFilterExcluded", (s, e) => UpdateFilter());
      Bar bar = new Bar(barManager, "Mapping") { DockStyle = BarDockStyle.Top };
      foreach (BarItem item in toolBarItems.Values)
        bar.LinksPersistInfo.Add(new LinkPersistInfo(item));
      popupMenu = new PopupMenu(barManager);
      miEditObjectsMapping = AddMenuItem((s, e) => Raise(ObjectMapClick));
      miEdit = AddMenuItem((s, e) => Raise(MapColumns));
      miUnmap = AddMenuItem((s, e) => Raise(UnMapTablesClick));
      miUnMapAllButThis = AddMenuItem((s, e) => Raise(UnMapAllButThisClick));
      miRefresh = AddMenuItem((s, e) => Raise(Refresh));
    }

    protected virtual void InitializeGrid()
    {
      gridControl.DataSource = dataTable;
      gridView.Columns[ColumnInclude].Visible = false;
      gridView.Columns[ColumnColumns].Visible = false;
      gridView.Columns[ColumnAutoMapped].Visible = false;
      gridView.Columns[ColumnFullyMapped].Visible = false;
      gridView.AddCheckColumn(gridView.Columns[ColumnCachedInclude]);
    }

    protected virtual void InitializeStrings()
    {
      biRefresh.Caption = miRefresh.Caption = CompareSR.DatabaseComparisonMappingPage_Refresh;
      biMapTables.Caption = miEditObjectsMapping.Caption = CompareSR.DatabaseComparisonMappingPage_MapObjects;
      biUnmapTables.Caption = miUnmap.Caption = CompareSR.DatabaseComparisonMappingPage_UnmapObjects;
      biRestore.Caption = CompareSR.DatabaseComparisonMappingPage_Reset;
      biMapColumns.Caption = miEdit.Caption = CompareSR.DatabaseComparisonMappingPage_MapColumns;
      biFilter.Caption = CompareSR.DatabaseComparisonMappingPage_InvalidOnly;
      biFilterIncluded.Caption = CompareSR.DatabaseComparisonMappingPage_IncludedOnly;
      biFilterExcluded.Caption = CompareSR.DatabaseComparisonMappingPage_ExcludedOnly;
      miUnMapAllButThis.Caption = CompareSR.DatabaseComparisonMappingPage_UnmapAllButThis;
      gridView.Columns[ColumnObjectName].Caption = CompareSR.DatabaseComparisonMappingPage_Objects;
      gridView.Columns[ColumnValid].Caption = CompareSR.DatabaseComparisonMappingPage_Valid;
    }

    protected virtual void InitializePopupMenu()
    {
      gridView.PopupMenuShowing += (s, e) => popupMenu.ShowPopup(gridControl.PointToScreen(e.Point));
    }

    public event EventHandler MapColumns;

    public new event EventHandler Refresh;

    public event EventHandler ResetClick;

    public event EventHandler MapTablesClick;

    public event EventHandler UnMapTablesClick;

    public event EventHandler UnMapAllInvalidClick;

    public event EventHandler UnMapAllButThisClick;

    public event EventHandler ObjectMapClick;

    protected IContainer Components
    {
      get { return components; }
    }

    public CheckColumnGridView GridView
    {
      get { return gridView; }
    }

    public DataTable DataTable
    {
      get { return dataTable; }
    }

    public ProgressBarControl ProgressBar
    {
      get { return progressBar; }
    }

    public bool ViewObjectsFullName { get; set; }

    public bool SourceToTarget { get; set; }

    protected IStorageComparison Comparison
    {
      get { return comparison; }
    }

    protected abstract string ObjectsNotFoundLabelText { get; }

    protected virtual string ManualMapLabelText
    {
      get { return null; }
    }

    public IComparisonObject SelectedComparisonObject
    {
      get
      {
        DataRow row = gridView.GetDataRow(gridView.FocusedRowHandle);
        return row != null ? (IComparisonObject)row[ColumnInclude] : null;
      }
      set { SelectObject(value); }
    }

    public void LoadState(bool reload, IStorageComparison storageComparison)
    {
      comparison = storageComparison;
      if (reload)
        dataTable.Rows.Clear();
    }

    public void BeginMapping()
    {
      gridControl.Enabled = false;
      progressBar.Position = 0;
      progressBar.Visible = true;
      ShowLoadingText(CompareSR.DataComparisonMappingPage_Mapping);
    }

    public void EndMapping()
    {
      gridControl.Enabled = true;
    }

    public void BeginWait()
    {
      Cursor = Cursors.WaitCursor;
    }

    public void EndWait()
    {
      Cursor = Cursors.Default;
    }

    public void EnableToolBarButton(string name, bool enabled)
    {
      BarItem item;
      if (toolBarItems.TryGetValue(name, out item))
        item.Enabled = enabled;
    }

    public void DisplayInfoString(bool visible, string text)
    {
      lbInfo.Text = text;
      lbInfo.Visible = visible;
    }

    public void ShowLoadingText(string text)
    {
      lbLoading.Text = text ?? (ManualMapLabelText != null ? ObjectsNotFoundLabelText + " " + ManualMapLabelText : ObjectsNotFoundLabelText);
      lbLoading.Visible = true;
    }

    public void HideLoadingText()
    {
      lbLoading.Visible = false;
    }

    public void FillGrid(IList<IComparisonObject> comparisonObjects)
    {
      gridView.BeginDataUpdate();
      try
      {
        dataTable.Rows.Clear();
        foreach (IComparisonObject comparisonObject in comparisonObjects)
          AddRow(comparisonObject);
      }
      finally
      {
        gridView.EndDataUpdate();
      }
      if (dataTable.Rows.Count > 0)
        HideLoadingText();
    }

    public void UpdateFilter()
    {
      List<string> filters = new List<string>();
      if (biFilter.Checked)
        filters.Add("[" + ColumnValid + "] = False");
      if (biFilterIncluded.Checked != biFilterExcluded.Checked)
        filters.Add("[" + ColumnCachedInclude + "] = " + (biFilterIncluded.Checked ? "True" : "False"));
      gridView.ActiveFilterString = string.Join(" AND ", filters);
    }

    public new void UpdateButtons()
    {
      base.UpdateButtons();
    }

    public virtual void UpdateValidity(IComparisonObject comparisonObject)
    {
      DataRow row = FindRow(comparisonObject);
      if (row != null)
        FillNewRow(row, comparisonObject);
    }

    public void AddDataRow(int rowHandle, ICollection<DataRow> rows, bool invalidOnly, ref int focusedRowHandle, ref int nextFocusedRowHandle)
    {
      DataRow row = gridView.GetDataRow(rowHandle);
      if (row == null || invalidOnly && !Validity(row, true))
        return;
      rows.Add(row);
      if (rowHandle <= focusedRowHandle)
        nextFocusedRowHandle = Math.Max(nextFocusedRowHandle - 1, 0);
    }

    public void CutGridItem(IComparisonObject comparisonObject)
    {
      DataRow row = FindRow(comparisonObject);
      if (row != null)
        dataTable.Rows.Remove(row);
    }

    public void AddGridItem(IComparisonObject comparisonObject, bool showDialog)
    {
      AddRow(comparisonObject);
      SelectObject(comparisonObject);
      if (showDialog)
        Raise(MapColumns);
    }

    protected virtual void FillNewRow(DataRow newRow, IComparisonObject comparisonObject)
    {
      newRow[ColumnInclude] = comparisonObject;
      newRow[ColumnCachedInclude] = comparisonObject.IncludeInComparison;
      newRow[ColumnObjectName] = ViewObjectsFullName ? comparisonObject.Source.FullName : comparisonObject.Source.Name;
      newRow[ColumnValid] = IsValid(comparisonObject);
    }

    protected virtual bool IsValid(IComparisonObject comparisonObject)
    {
      return true;
    }

    protected virtual bool Validity(DataRow dataRow, bool invalidOnly)
    {
      return !(bool)dataRow[ColumnValid];
    }

    protected virtual void SelectObject(IComparisonObject comparisonObject)
    {
      DataRow row = FindRow(comparisonObject);
      if (row == null)
        return;
      int rowHandle = gridView.GetRowHandle(dataTable.Rows.IndexOf(row));
      gridView.ClearSelection();
      gridView.FocusedRowHandle = rowHandle;
      gridView.SelectRow(rowHandle);
    }

    private void AddRow(IComparisonObject comparisonObject)
    {
      DataRow row = dataTable.NewRow();
      FillNewRow(row, comparisonObject);
      dataTable.Rows.Add(row);
    }

    private DataRow FindRow(IComparisonObject comparisonObject)
    {
      foreach (DataRow row in dataTable.Rows)
      {
        if (row.RowState != DataRowState.Deleted && row[ColumnInclude] == comparisonObject)
          return row;
      }
      return null;
    }

    protected void OnMapColumns()
    {
      Raise(MapColumns);
    }

    private T AddToolBarButton<T>(string name, ItemClickEventHandler click) where T : BarItem, new()
    {
      T item = new T { Name = name, Manager = barManager };
      item.ItemClick += click;
      barManager.Items.Add(item);
      toolBarItems[name] = item;
      return item;
    }

    private BarButtonItem AddMenuItem(ItemClickEventHandler click)
    {
      BarButtonItem item = new BarButtonItem { Manager = barManager };
      item.ItemClick += click;
      barManager.Items.Add(item);
      return item;
    }

    private void OnGridCheckChanged(object sender, CheckChangedEventArgs e)
    {
      DataRow row = gridView.GetDataRow(e.RowHandle);
      if (row != null)
        ((IComparisonObject)row[ColumnInclude]).IncludeInComparison = e.CheckState == CheckState.Checked;
    }

    private void Raise(EventHandler handler)
    {
      if (handler != null)
        handler(this, EventArgs.Empty);
    }
  }
}

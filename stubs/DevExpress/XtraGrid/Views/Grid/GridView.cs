// Stand-in for DevExpress.XtraGrid.Views.Grid.GridView (DevExpress is not served): a column view shown as rows and columns in its grid control, with sorting by header click, best fit, hit testing, cell clicks and the context menu.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Filtering;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Filter;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid.Drawing;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
  public partial class GridView : ColumnView
  {
    private readonly GridOptionsView optionsView = new GridOptionsView();
    private readonly GridOptionsBehavior optionsBehavior = new GridOptionsBehavior();
    private readonly GridOptionsFind optionsFind = new GridOptionsFind();
    private readonly GridOptionsMenu optionsMenu = new GridOptionsMenu();
    private readonly GridOptionsSelection optionsSelection = new GridOptionsSelection();
    private readonly GridOptionsCustomization optionsCustomization = new GridOptionsCustomization();
    private readonly GridOptionsFilter optionsFilter = new GridOptionsFilter();
    private int rowHeight = -1;

    public event RowCellClickEventHandler RowCellClick;

    public event PopupMenuShowingEventHandler PopupMenuShowing;

    public event EventHandler ShownEditor;

    public event EventHandler ShowCustomizationForm;

    public event RowCellCustomDrawEventHandler CustomDrawCell;

    protected override string ViewName
    {
      get { return "GridView"; }
    }

    public GridOptionsView OptionsView
    {
      get { return optionsView; }
    }

    public GridOptionsBehavior OptionsBehavior
    {
      get { return optionsBehavior; }
    }

    public GridOptionsFind OptionsFind
    {
      get { return optionsFind; }
    }

    public GridOptionsMenu OptionsMenu
    {
      get { return optionsMenu; }
    }

    public GridOptionsSelection OptionsSelection
    {
      get { return optionsSelection; }
    }

    public GridOptionsCustomization OptionsCustomization
    {
      get { return optionsCustomization; }
    }

    public GridOptionsFilter OptionsFilter
    {
      get { return optionsFilter; }
    }

    public GridViewAppearances PaintAppearance
    {
      get { return ((GridViewInfo) ViewInfo).PaintAppearance; }
    }

    public int RowHeight
    {
      get { return rowHeight; }
      set
      {
        rowHeight = value;
        LayoutChanged();
      }
    }

    public int ColumnPanelRowHeight { get; set; } = -1;

    public int GroupRowHeight { get; set; } = -1;

    public int BestFitMaxRowCount { get; set; } = -1;

    public int GroupCount
    {
      get { return GroupedColumnCount; }
    }

    public GridState State
    {
      get { return GridControl != null && GridControl.IsEditing ? GridState.Editing : GridState.Normal; }
    }

    public TextEdit ActiveEditor
    {
      get { return null; }
    }

    public bool IsFindPanelVisible
    {
      get { return false; }
    }

    public bool IsCellSelect
    {
      get { return false; }
    }

    protected bool CanShowEditor
    {
      get { return optionsBehavior.Editable && !optionsBehavior.ReadOnly; }
    }

    protected virtual bool CanShowHint
    {
      get { return true; }
    }

    public virtual void BestFitColumns()
    {
      BeginUpdate();
      try
      {
        foreach (GridColumn column in VisibleColumns)
        {
          if (CanResizeColumn(column))
            column.Width = Math.Max(GetColumnMinWidth(column), CalcColumnBestWidth(column));
        }
      }
      finally
      {
        EndUpdate();
      }
    }

    public int CalcColumnBestWidth(GridColumn column)
    {
      return ((GridViewInfo) ViewInfo).CalcColumnBestWidth(column);
    }

    public virtual void ColumnsCustomization(Point showPoint)
    {
    }

    public virtual void ShowEditorByKeyPress(KeyPressEventArgs e)
    {
    }

    public virtual void ExpandAllGroups()
    {
    }

    public virtual void CollapseAllGroups()
    {
    }

    public GridHitInfo CalcHitInfo(Point point)
    {
      return GridControl != null ? GridControl.CalcHitInfo(this, point) : new GridHitInfo();
    }

    public GridCellInfo GetCellInfo(GridHitInfo hitInfo)
    {
      var viewInfo = (GridViewInfo) ViewInfo;
      var cell = new GridCellInfo { ColumnInfo = new GridColumnInfoArgs(hitInfo.Column), RowInfo = new GridDataRowInfo(viewInfo, hitInfo.RowHandle, 0) };
      if (GridControl != null)
        cell.Bounds = GridControl.GetCellBounds(this, hitInfo.RowHandle, hitInfo.Column);
      viewInfo.CreateCellEditViewInfo(cell, true);
      return cell;
    }

    public BaseEditViewInfo GetCellEditInfo(GridCellInfo cell)
    {
      return cell.ViewInfo;
    }

    public GridCell[] GetSelectedCells()
    {
      return GetSelectedRows().SelectMany(h => GetSelectedCells(h).Select(c => new GridCell(h, c))).ToArray();
    }

    public GridColumn[] GetSelectedCells(int rowHandle)
    {
      return IsRowSelected(rowHandle) ? VisibleColumns.ToArray() : new GridColumn[0];
    }

    public bool IsCellSelected(int rowHandle, GridColumn column)
    {
      return IsRowSelected(rowHandle);
    }

    public void SelectFocusedCell()
    {
      SelectRow(FocusedRowHandle);
    }

    public int GetChildRowCount(int rowHandle)
    {
      return 0;
    }

    public int GetRowLevel(int rowHandle)
    {
      return 0;
    }

    public bool PostEditor()
    {
      return true;
    }

    public bool UpdateCurrentRow()
    {
      return true;
    }

    public void ActivateEditor(GridCellInfo cell)
    {
    }

    public void InvalidateRow(int rowHandle)
    {
      GridControl?.InvalidateRow(rowHandle);
    }

    protected bool CanSortColumn(GridColumn column)
    {
      return column != null && optionsCustomization.AllowSort && column.OptionsColumn.AllowSort != DevExpress.Utils.DefaultBoolean.False;
    }

    protected bool CanResizeColumn(GridColumn column)
    {
      return column.OptionsColumn.AllowSize && !column.OptionsColumn.FixedWidth;
    }

    protected int GetColumnMinWidth(GridColumn column)
    {
      return 20;
    }

    protected int GetColumnMaxWidth(GridColumn column)
    {
      return 0;
    }

    protected int GetColumnIndent(GridColumn column, bool forGroupRow)
    {
      return 0;
    }

    protected virtual void OnBeforeMouseSortColumn()
    {
    }

    protected virtual void DoMouseSortColumn(GridColumn column, Keys key)
    {
      if (!CanSortColumn(column))
        return;
      BeginDataUpdate();
      try
      {
        ColumnSortOrder order = column.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
        if (key != Keys.Shift && key != Keys.Control)
          ClearSorting();
        column.SortOrder = key == Keys.Control ? ColumnSortOrder.None : order;
      }
      finally
      {
        EndDataUpdate();
      }
    }

    protected virtual void RaiseRowCellClick(RowCellClickEventArgs e)
    {
      RowCellClick?.Invoke(this, e);
    }

    protected virtual void RaisePopupMenuShowing(PopupMenuShowingEventArgs e)
    {
      PopupMenuShowing?.Invoke(this, e);
    }

    protected virtual void RaiseShownEditor()
    {
      ShownEditor?.Invoke(this, EventArgs.Empty);
    }

    protected virtual void RaiseCustomDrawCell(RowCellCustomDrawEventArgs e)
    {
      CustomDrawCell?.Invoke(this, e);
    }

    protected void RaiseShowCustomizationForm(EventArgs e)
    {
      ShowCustomizationForm?.Invoke(this, e);
    }

    protected virtual void GetHeadersText(StringBuilder sb)
    {
      sb.AppendLine(string.Join("\t", VisibleColumns.Select(c => c.Caption)));
    }

    protected virtual void SelectFocusedCellCore(KeyEventArgs e)
    {
      SelectFocusedCell();
    }

    protected virtual void OnActiveEditor_ValueChanging(object sender, ChangingEventArgs e)
    {
    }

    protected virtual Form CreateFilterBuilderDialog(FilterColumnCollection filterColumns, FilterColumn defaultFilterColumn)
    {
      return new Form { Text = "Filter Editor", HelpButton = true };
    }

    protected virtual FilterCustomDialog CreateCustomFilterDialog(GridColumn column)
    {
      return new FilterCustomDialog(column);
    }

    protected virtual void OnColumnWidthChanged(GridColumn column)
    {
    }

    internal override BaseViewInfo CreateDefaultViewInfo()
    {
      return new GridViewInfo(this);
    }

    internal override BaseViewPainter CreateDefaultPainter()
    {
      return new GridPainter(this);
    }

    internal void OnHeaderClick(GridColumn column, Keys key)
    {
      DoMouseSortColumn(column, key);
    }

    internal void OnCellClick(RowCellClickEventArgs e)
    {
      RaiseRowCellClick(e);
    }

    internal void OnColumnWidthChangedByUser(GridColumn column)
    {
      OnColumnWidthChanged(column);
    }

    internal void OnEditorShown()
    {
      RaiseShownEditor();
    }

    internal bool ShowContextMenu(Control control, Point point, GridHitInfo hitInfo)
    {
      GridViewMenu menu = null;
      GridMenuType menuType = hitInfo.InColumnPanel ? GridMenuType.Column : GridMenuType.Row;
      if (hitInfo.InColumnPanel && optionsMenu.EnableColumnMenu && hitInfo.Column != null)
        menu = CreateColumnMenu(hitInfo.Column);
      var e = new PopupMenuShowingEventArgs(menuType, menu, point, hitInfo);
      RaisePopupMenuShowing(e);
      if (!e.Allow || e.Menu == null)
        return false;
      e.Menu.ShowPopup(control, point);
      return true;
    }

    private GridViewMenu CreateColumnMenu(GridColumn column)
    {
      var menu = new GridViewMenu(this);
      if (CanSortColumn(column))
      {
        menu.Items.Add(new DXMenuItem("Sort Ascending", (s, e) => SortBy(column, ColumnSortOrder.Ascending)));
        menu.Items.Add(new DXMenuItem("Sort Descending", (s, e) => SortBy(column, ColumnSortOrder.Descending)));
        menu.Items.Add(new DXMenuItem("Clear Sorting", (s, e) => ClearSorting()) { Enabled = column.SortOrder != ColumnSortOrder.None });
      }
      menu.Items.Add(new DXMenuItem("Column Chooser", (s, e) => ColumnsCustomization(Point.Empty)) { BeginGroup = true });
      menu.Items.Add(new DXMenuItem("Best Fit (all columns)", (s, e) => BestFitColumns()));
      return menu;
    }

    private void SortBy(GridColumn column, ColumnSortOrder order)
    {
      BeginDataUpdate();
      try
      {
        ClearSorting();
        column.SortOrder = order;
      }
      finally
      {
        EndDataUpdate();
      }
    }
  }
}

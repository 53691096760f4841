// Stand-in for DevExpress.XtraGrid.Views.Grid.GridView (DevExpress is not served): group rows' value and expansion, and the view's scrolling, as the compare objects grid calls them. The stand-in groups no rows.
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Views.Grid
{
  public partial class GridView
  {
    private GridScroller scroller;
    private readonly GridScrollInfo scrollInfo = new GridScrollInfo();

    public event RowEventHandler GroupRowCollapsed;

    public event RowEventHandler GroupRowExpanded;

    public GridScroller Scroller
    {
      get { return scroller ?? (scroller = new GridScroller(this)); }
    }

    public GridScrollInfo ScrollInfo
    {
      get { return scrollInfo; }
    }

    public object GetGroupRowValue(int rowHandle)
    {
      return null;
    }

    public void SetRowExpanded(int rowHandle, bool expanded)
    {
      if (IsGroupRow(rowHandle))
        (expanded ? GroupRowExpanded : GroupRowCollapsed)?.Invoke(this, new RowEventArgs(rowHandle));
    }

    public RepositoryItem GetRowCellRepositoryItem(int rowHandle, GridColumn column)
    {
      return column.ColumnEdit ?? new RepositoryItemTextEdit();
    }
  }
}

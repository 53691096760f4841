// Stand-in for DevExpress.XtraGrid.Views.Grid.GridView (DevExpress is not served): the row, sort, grouping and navigation members the compare views call on a flat (ungrouped) grid.
namespace DevExpress.XtraGrid.Views.Grid
{
  public partial class GridView
  {
    private readonly GridOptionsNavigation optionsNavigation = new GridOptionsNavigation();

    public GridOptionsNavigation OptionsNavigation
    {
      get { return optionsNavigation; }
    }

    public int DataRowCount
    {
      get { return RowCount; }
    }

    public object DataSource
    {
      get { return GridControl != null ? GridControl.DataSource : null; }
    }

    public void ClearGrouping()
    {
      foreach (Columns.GridColumn column in Columns)
        column.GroupIndex = -1;
    }

    public void MakeRowVisible(int rowHandle, bool invalidate)
    {
      if (IsValidRowHandle(rowHandle) && rowHandle < TopRowIndex)
        TopRowIndex = rowHandle;
    }

    public void BeginSort()
    {
      BeginDataUpdate();
    }

    public void EndSort()
    {
      EndDataUpdate();
    }

    public int GetVisibleIndex(int rowHandle)
    {
      return IsValidRowHandle(rowHandle) ? rowHandle : -1;
    }

    public Columns.GridColumn GetVisibleColumn(int visibleIndex)
    {
      return visibleIndex >= 0 && visibleIndex < VisibleColumns.Count ? VisibleColumns[visibleIndex] : null;
    }

    public int GetParentRowHandle(int rowHandle)
    {
      return GridControl.InvalidRowHandle;
    }

    public int GetChildRowHandle(int rowHandle, int childIndex)
    {
      return GridControl.InvalidRowHandle;
    }
  }

  public class GridOptionsNavigation
  {
    public bool AutoFocusNewRow { get; set; }

    public bool UseTabKey { get; set; }
  }
}

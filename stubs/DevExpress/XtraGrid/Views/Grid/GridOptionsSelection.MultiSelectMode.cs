// Stand-in for DevExpress.XtraGrid.Views.Grid.GridOptionsSelection (DevExpress is not served): whether rows or cells are selected; and the behaviour's incremental search.
namespace DevExpress.XtraGrid.Views.Grid
{
  public enum GridMultiSelectMode
  {
    RowSelect,
    CellSelect,
    CheckBoxRowSelect
  }

  public partial class GridOptionsSelection
  {
    public GridMultiSelectMode MultiSelectMode { get; set; }
  }

  public partial class GridOptionsBehavior
  {
    public bool AllowIncrementalSearch { get; set; }
  }
}

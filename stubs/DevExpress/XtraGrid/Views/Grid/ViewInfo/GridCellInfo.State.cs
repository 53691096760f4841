// Stand-in for DevExpress.XtraGrid.Views.Grid.ViewInfo.GridCellInfo (DevExpress is not served): the cell's focus and selection state.
namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
  [System.Flags]
  public enum GridRowCellState
  {
    Default = 0,
    Focused = 1,
    Selected = 2,
    FocusedCell = 4
  }

  public partial class GridCellInfo
  {
    public GridRowCellState State { get; set; }
  }
}

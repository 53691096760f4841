// Stand-in for DevExpress.XtraGrid.Views.Grid.GridState (DevExpress is not served): what a grid view is busy with.
namespace DevExpress.XtraGrid.Views.Grid
{
  public enum GridState
  {
    Normal,
    Editing,
    ColumnSizing,
    Selection
  }
}

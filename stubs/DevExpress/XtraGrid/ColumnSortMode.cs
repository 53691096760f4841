// Stand-in for DevExpress.XtraGrid.ColumnSortMode (DevExpress is not served): whether a column sorts by value or display text.
namespace DevExpress.XtraGrid
{
  public enum ColumnSortMode
  {
    Default,
    Value,
    DisplayText,
    Custom
  }
}

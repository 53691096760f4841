// Stand-in for DevExpress.Data.ColumnSortOrder (DevExpress is not served): how a column sorts the rows.
namespace DevExpress.Data
{
  public enum ColumnSortOrder
  {
    None,
    Ascending,
    Descending
  }
}

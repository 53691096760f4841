// Stand-in for DevExpress.XtraGrid.ColumnFilterMode (DevExpress is not served): whether a column filters by value or display text.
namespace DevExpress.XtraGrid
{
  public enum ColumnFilterMode
  {
    Value,
    DisplayText
  }
}

// Stand-in for DevExpress.XtraGrid.Columns.GridColumn (DevExpress is not served): how a grouped column's values form groups.
namespace DevExpress.XtraGrid
{
  public enum ColumnGroupInterval
  {
    Default,
    Value,
    Date,
    DateMonth,
    DateYear,
    DateRange,
    Alphabetical,
    DisplayText
  }
}

namespace DevExpress.XtraGrid.Columns
{
  public partial class GridColumn
  {
    public ColumnGroupInterval GroupInterval { get; set; }
  }
}

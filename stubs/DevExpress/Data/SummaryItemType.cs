// Stand-in for DevExpress.Data.SummaryItemType (DevExpress is not served): how a column summary is calculated.
namespace DevExpress.Data
{
  public enum SummaryItemType
  {
    Sum,
    Min,
    Max,
    Count,
    Average,
    Custom,
    None
  }
}

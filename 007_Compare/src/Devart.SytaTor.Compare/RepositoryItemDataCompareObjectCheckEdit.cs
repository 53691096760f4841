namespace Devart.SytaTor.Compare
{
  public class RepositoryItemDataCompareObjectCheckEdit : RepositoryItemComparisonDataCellCheckEdit
  {
  }
}

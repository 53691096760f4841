namespace Devart.SytaTor.Compare
{
  public interface IComparisonDocument
  {
    IStorageComparison Comparison { get; set; }
  }
}

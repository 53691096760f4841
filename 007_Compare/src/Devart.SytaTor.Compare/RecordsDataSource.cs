using Devart.SytaTor.Compare.Cache;

namespace Devart.SytaTor.Compare
{
  public class RecordsDataSource : CachedDataSource
  {
    public RecordsDataSource(IDataSerializer serializer, DataComparisonObject comparisonObject, ComparisonState state)
      : base(comparisonObject, comparisonObject.ComparisonResult.GetRecords(state))
    {
    }
  }
}

using Devart.Shell;

namespace Devart.SytaTor.Compare
{
  public class AllRecordsDataSource : VirtualDataSource
  {
    public AllRecordsDataSource(IIocContainer container, DataComparisonObject comparisonObject)
      : base(comparisonObject, comparisonObject.ComparisonResult.Records, true)
    {
    }
  }
}

using Devart.Shell;

namespace Devart.SytaTor.Compare
{
  public class DataComparisonOptions : ComparisonOptionsContainer
  {
    public DataComparisonOptions(IIocContainer container)
    {
      ComparisonOptions = new DataComparisonOptionGroup();
      SynchronizationOptions = new DatabaseSynchronizationOptionGroup();
    }
  }
}

using Devart.Shell;

namespace Devart.SytaTor.Compare
{
  public class InSourceDataSource : VirtualDataSource
  {
    public InSourceDataSource(IIocContainer container, DataComparisonObject comparisonObject)
      : base(container, comparisonObject, ComparisonState.Source)
    {
    }
  }
}

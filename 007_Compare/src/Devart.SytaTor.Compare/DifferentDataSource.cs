using Devart.Shell;

namespace Devart.SytaTor.Compare
{
  public class DifferentDataSource : VirtualDataSource
  {
    public DifferentDataSource(IIocContainer container, DataComparisonObject comparisonObject)
      : base(container, comparisonObject, ComparisonState.Different)
    {
    }
  }
}

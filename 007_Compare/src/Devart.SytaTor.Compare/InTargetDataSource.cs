using Devart.Shell;

namespace Devart.SytaTor.Compare
{
  public class InTargetDataSource : VirtualDataSource
  {
    public InTargetDataSource(IIocContainer container, DataComparisonObject comparisonObject)
      : base(container, comparisonObject, ComparisonState.Target)
    {
    }
  }
}

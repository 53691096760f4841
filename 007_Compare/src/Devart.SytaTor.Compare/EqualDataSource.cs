using Devart.Shell;

namespace Devart.SytaTor.Compare
{
  public class EqualDataSource : VirtualDataSource
  {
    public EqualDataSource(IIocContainer container, DataComparisonObject comparisonObject)
      : base(container, comparisonObject, ComparisonState.Identical)
    {
    }
  }
}

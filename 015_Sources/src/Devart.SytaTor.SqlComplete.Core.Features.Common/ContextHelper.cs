namespace Devart.SytaTor.SqlComplete.Core.Features.Common
{
  using Devart.Shell;

  public class ContextHelper : IContextHelper
  {
    protected readonly IIocContainer container;

    public ContextHelper(IIocContainer container, SqlCompleteFeature feature)
    {
      this.container = container;
      Feature = feature;
    }

    public SqlCompleteFeature Feature { get; }
  }
}

namespace Devart.SytaTor.SqlComplete.Core.Features.Common
{
  using Devart.Shell;

  public class ContextHelperFactory : IContextHelperFactory
  {
    protected readonly IIocContainer container;

    public ContextHelperFactory(IIocContainer container)
    {
      this.container = container;
    }

    public virtual IContextHelper CreateHelper(SqlCompleteFeature feature, ContextHelperCreationSettings settings)
    {
      return new ContextHelper(container, feature);
    }
  }
}

namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Features.QuickInfo
{
  using Devart.Shell;
  using Devart.SytaTor.SqlComplete.Core.Features.Common;

  public class SqlServerQuickInfoContextHelper : ContextHelper
  {
    public SqlServerQuickInfoContextHelper(IIocContainer container)
      : base(container, SqlCompleteFeature.QuickInfo)
    {
    }
  }
}

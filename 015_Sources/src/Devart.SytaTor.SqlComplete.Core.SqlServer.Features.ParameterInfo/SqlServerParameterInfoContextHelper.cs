namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Features.ParameterInfo
{
  using Devart.Shell;
  using Devart.SytaTor.SqlComplete.Core.Features.Common;

  public class SqlServerParameterInfoContextHelper : ContextHelper
  {
    public SqlServerParameterInfoContextHelper(IIocContainer container)
      : base(container, SqlCompleteFeature.ParameterInfo)
    {
    }
  }
}

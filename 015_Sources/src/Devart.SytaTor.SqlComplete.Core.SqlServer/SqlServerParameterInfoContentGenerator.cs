namespace Devart.SytaTor.SqlComplete.Core.SqlServer
{
  using Devart.SytaTor.SqlComplete.Core.Features.ParameterInfo;

  public class SqlServerParameterInfoContentGenerator : IParameterInfoContentGenerator
  {
  }
}

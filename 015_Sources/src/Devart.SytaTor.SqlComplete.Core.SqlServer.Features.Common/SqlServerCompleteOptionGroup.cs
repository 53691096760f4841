namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Features.Common
{
  using Devart.SytaTor.SqlComplete.Core.Features.Common.Options;

  public class SqlServerCompleteOptionGroup : SqlCompleteOptionGroup
  {
    public bool IncludeDefaultSchema { get; set; }
  }
}

namespace Devart.SytaTor.SqlComplete.Core.SqlServer
{
  using Devart.SytaTor.SqlComplete.Core.Features.Highlight;

  public class SqlServerHighlightBlocksContainer : IHighlightBlocksContainer
  {
  }
}

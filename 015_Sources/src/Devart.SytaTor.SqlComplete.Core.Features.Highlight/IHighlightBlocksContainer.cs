namespace Devart.SytaTor.SqlComplete.Core.Features.Highlight
{
  public interface IHighlightBlocksContainer
  {
  }
}

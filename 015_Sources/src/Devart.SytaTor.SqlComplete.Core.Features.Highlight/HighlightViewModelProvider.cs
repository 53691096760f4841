namespace Devart.SytaTor.SqlComplete.Core.Features.Highlight
{
  using Devart.SytaTor.SqlComplete.Core.Features.Common.Interfaces;

  public class HighlightViewModelProvider : ISqlCompleteViewModelProvider
  {
  }
}

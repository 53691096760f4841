namespace Devart.SytaTor.SqlComplete.Core.Features.AutoFormat
{
  using Devart.SytaTor.SqlComplete.Core.Features.Common.Interfaces;

  public class AutoFormatViewModelProvider : ISqlCompleteViewModelProvider
  {
  }
}

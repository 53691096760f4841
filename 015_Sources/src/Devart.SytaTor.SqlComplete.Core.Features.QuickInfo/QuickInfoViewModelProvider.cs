namespace Devart.SytaTor.SqlComplete.Core.Features.QuickInfo
{
  using Devart.SytaTor.SqlComplete.Core.Features.Common.Interfaces;

  public class QuickInfoViewModelProvider : ISqlCompleteViewModelProvider, IQuickInfoDataProvider
  {
  }
}

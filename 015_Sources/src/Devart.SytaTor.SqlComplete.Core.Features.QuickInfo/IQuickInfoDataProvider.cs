namespace Devart.SytaTor.SqlComplete.Core.Features.QuickInfo
{
  public interface IQuickInfoDataProvider
  {
  }
}

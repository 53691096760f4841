namespace Devart.SytaTor.Compare
{
  public interface IAnsiQuotesSettingProvider
  {
    bool AnsiQuotes { get; }
  }
}

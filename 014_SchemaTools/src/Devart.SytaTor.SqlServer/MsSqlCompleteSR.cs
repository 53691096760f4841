namespace Devart.SytaTor.SqlServer
{
  public static partial class MsSqlCompleteSR
  {
    public static string SqlCompleteAdvancedPage_QuoteIdentifiers
    {
      get { return "Quote identifiers"; }
    }
  }
}

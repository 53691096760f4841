namespace Devart.SytaTor.SqlServer
{
  public static partial class MsSqlSR
  {
    public static string SqlGenerateScriptOptionPage
    {
      get { return "Generate Script"; }
    }
  }
}

namespace Devart.SytaTor.SqlServer
{
  public static class MsSqlSR
  {
    public static string SqlGenerateScriptOptionPage
    {
      get { return "Generate Script"; }
    }
  }
}

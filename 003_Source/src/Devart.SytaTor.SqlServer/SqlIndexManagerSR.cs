namespace Devart.SytaTor.SqlServer
{
  public static class SqlIndexManagerSR
  {
    public static string IndexManagerOptionsBranch
    {
      get { return "Index Manager"; }
    }
  }
}

namespace Devart.SytaTor.SqlServer
{
  public static class ProviderSR
  {
    public static string QueryExecutionNodeName
    {
      get { return "Query Execution"; }
    }

    public static string OptionsForm_Profiler
    {
      get { return "Profiler"; }
    }
  }
}

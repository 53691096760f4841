namespace Devart.SytaTor.SqlServer
{
  public static partial class ProviderSR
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

namespace Devart.SytaTor
{
  public static partial class DbHelpKeywords
  {
    public static string DataComparisonConnectionsPage
    {
      get { return "DataComparisonConnectionsPage"; }
    }

    public static string DataComparisonOptionsPage
    {
      get { return "DataComparisonOptionsPage"; }
    }

    public static string DataComparisonMappingPage
    {
      get { return "DataComparisonMappingPage"; }
    }

    public static string DataComparisonCommandLine
    {
      get { return "DataComparisonCommandLine"; }
    }
  }
}

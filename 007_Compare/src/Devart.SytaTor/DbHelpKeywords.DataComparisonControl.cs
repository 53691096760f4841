namespace Devart.SytaTor
{
  public static partial class DbHelpKeywords
  {
    public static string DataComparison
    {
      get { return "DataComparison"; }
    }

    public static string DataComparisonProgress
    {
      get { return "DataComparisonProgress"; }
    }
  }
}

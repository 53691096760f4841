namespace Devart.SytaTor
{
  public static partial class CompareSR
  {
    public static string NotSupportedCustomQuery
    {
      get { return "Custom queries"; }
    }

    public static string NotSupportedSqlFilter
    {
      get { return "The WHERE filter"; }
    }

    public static string DataComparisonMappingPage_WhereFilter
    {
      get { return "WHERE Filter"; }
    }

    public static string DataComparisonMappingPage_CustomQuery
    {
      get { return "Custom Query"; }
    }

    public static string ColumnsInComparisonFormat
    {
      get { return "{0} of {1}"; }
    }
  }
}

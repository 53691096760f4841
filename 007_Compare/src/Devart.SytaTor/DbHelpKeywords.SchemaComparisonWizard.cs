namespace Devart.SytaTor
{
  public static partial class DbHelpKeywords
  {
    public static string SchemaComparisonSourceTargetPage
    {
      get { return "SchemaComparisonSourceTargetPage"; }
    }

    public static string SchemaComparisonOptionsPage
    {
      get { return "SchemaComparisonOptionsPage"; }
    }

    public static string SchemaComparisonTableMappingPage
    {
      get { return "SchemaComparisonTableMappingPage"; }
    }

    public static string SchemaComparisonColumnMappingForm
    {
      get { return "SchemaComparisonColumnMappingForm"; }
    }
  }
}

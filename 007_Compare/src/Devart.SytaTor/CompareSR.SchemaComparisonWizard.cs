namespace Devart.SytaTor
{
  public static partial class CompareSR
  {
    public static string SchemaComparisonWizardNewCaption
    {
      get { return "New Schema Comparison"; }
    }

    public static string SchemaComparisonOptionsPageCaption
    {
      get { return "Options"; }
    }

    public static string SchemaComparisonOptionsPageDescription
    {
      get { return "Select the schema comparison options"; }
    }

    public static string SchemaComparisonTableMappingPageCaption
    {
      get { return "Mapping"; }
    }

    public static string SchemaComparisonTableMappingPageDescription
    {
      get { return "Map the source tables to the target tables and their columns"; }
    }

    public static string SchemaComparisonYouCanMapManually
    {
      get { return "You can map the tables manually."; }
    }

    public static string DatabaseComparisonMappingPage_IncludedOnly
    {
      get { return "Included only"; }
    }

    public static string DatabaseComparisonMappingPage_ExcludedOnly
    {
      get { return "Excluded only"; }
    }
  }
}

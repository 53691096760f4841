namespace Devart.SytaTor
{
  public static partial class CompareSR
  {
    public static string DataComparisonWizardChangePropertiesCaption
    {
      get { return "Data Comparison Properties"; }
    }

    public static string OneToManyMappingDirrectionError
    {
      get { return "The table {0} is mapped to several tables and can't be synchronized in this direction."; }
    }

    public static string NotSupportedHideUnmodifiedColumns
    {
      get { return "Hiding unmodified columns"; }
    }

    public static string DataCompareTopPanelSection
    {
      get { return "Data Comparison"; }
    }

    public static string DataCompareArrowButtonHint
    {
      get { return "Change synchronization direction"; }
    }

    public static string NA
    {
      get { return "N/A"; }
    }

    public static string ComparisonReportNotSupported
    {
      get { return "Comparison reports"; }
    }

    public static string ComparisonReportGenerateSuccess
    {
      get { return "The comparison report has been generated successfully."; }
    }

    public static string ViewReportAfterGeneration
    {
      get { return "View the report after generation"; }
    }

    public static string DataComparisonReport
    {
      get { return "Data Comparison Report"; }
    }

    public static string FeatureNotSupported
    {
      get { return "{0} is not available in {1}."; }
    }
  }
}

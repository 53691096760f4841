namespace Devart.SytaTor
{
  public static partial class CompareSR
  {
    public static string NewDataComparison
    {
      get { return "New Data Comparison"; }
    }

    public static string Comparison_StartText
    {
      get { return "Compare"; }
    }

    public static string SaveArguments
    {
      get { return "Save Command Line..."; }
    }

    public static string SaveArgumentsHint
    {
      get { return "Save the comparison settings as a command line"; }
    }

    public static string ComparisonSourceTargetPageCaption
    {
      get { return "Source and target"; }
    }

    public static string ComparisonSourceTargetPageDescription
    {
      get { return "Select the source and target to compare."; }
    }

    public static string DataComparisonOptionsPage_Caption
    {
      get { return "Options"; }
    }

    public static string DataComparisonOptionsPage_Description
    {
      get { return "Set the options of the data comparison."; }
    }

    public static string DataComparisonMappingPage_Caption
    {
      get { return "Mapping"; }
    }

    public static string DataComparisonMappingPage_Description
    {
      get { return "Select the objects to compare and map their columns."; }
    }

    public static string DataComparisonMappingPage_ObjectsNotFound
    {
      get { return "Could not find any pair of objects matching the mapping criteria."; }
    }

    public static string WaitWhileCancellingMapping
    {
      get { return "Please wait while the mapping is being cancelled."; }
    }

    public static string DataComparisonWizard_Proceed
    {
      get { return "Some of the objects to compare have mapping errors. Do you want to continue?"; }
    }

    public static string DataComparisonNoObjects
    {
      get { return "No objects are selected for the comparison."; }
    }
  }
}

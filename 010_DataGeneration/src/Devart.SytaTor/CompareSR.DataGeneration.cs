namespace Devart.SytaTor
{
  public static partial class CompareSR
  {
    public static string SchemaComparison_UseSchemaNamePrefix
    {
      get { return "Generates object names qualified with their schema name."; }
    }

    public static string DataSynchronizationOptions_IncludePrintCommentsDesc
    {
      get { return "Adds comments that print the progress of the script when it runs."; }
    }

    public static string DataSynchronizationOptionEditText_SynchronizeViaFiles
    {
      get { return "<the folder of the directory on the server>"; }
    }
  }

  public static partial class CompareRes
  {
    public static string DatabaseSynchronizationOptionsPage_lbOptionDescription_Text
    {
      get { return "Move the mouse cursor to the option to obtain its detailed description."; }
    }
  }

  public static partial class DbHelpKeywords
  {
    public static string DataGenerationPopulationOptionsPage
    {
      get { return "DataGenerationPopulationOptionsPage"; }
    }

    public static string DataGenerationPropertiesConnectionPage
    {
      get { return "DataGenerationPropertiesConnectionPage"; }
    }
  }

  public static partial class DbStringsRes
  {
    public static string RefreshDatabasesItem
    {
      get { return "<Refresh>"; }
    }
  }
}

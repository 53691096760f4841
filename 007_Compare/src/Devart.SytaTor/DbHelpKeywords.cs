namespace Devart.SytaTor
{
  public static partial class DbHelpKeywords
  {
    public static string CustomWildCardsValueEditor
    {
      get { return "CustomWildCardsValueEditor"; }
    }

    public static string OptionsScriptsFolderStructure
    {
      get { return "OptionsScriptsFolderStructure"; }
    }

    public static string OptionsDataCompareFontAndColors
    {
      get { return "OptionsDataCompareFontAndColors"; }
    }

    public static string ScriptsFolderStructureOptionsForm
    {
      get { return "ScriptsFolderStructureOptionsForm"; }
    }

    public static string DataSynchronizationOutputPage
    {
      get { return "DataSynchronizationOutputPage"; }
    }

    public static string DataSynchronizationOptionsPage
    {
      get { return "DataSynchronizationOptionsPage"; }
    }

    public static string DataSynchronizationAdditionalScriptsPage
    {
      get { return "DataSynchronizationAdditionalScriptsPage"; }
    }

    public static string DataSynchronizationSummaryPage
    {
      get { return "DataSynchronizationSummaryPage"; }
    }

    public static string DataGenerationPopulationOutputPage
    {
      get { return "DataGenerationPopulationOutputPage"; }
    }
  }
}

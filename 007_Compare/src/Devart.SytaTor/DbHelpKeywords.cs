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

    public static string SchemaComparisonCommandLine
    {
      get { return "SchemaComparisonCommandLine"; }
    }

    public static string SchemaSynchronizationOutputPage
    {
      get { return "SchemaSynchronizationOutputPage"; }
    }

    public static string SchemaSynchronizationOptionsPage
    {
      get { return "SchemaSynchronizationOptionsPage"; }
    }

    public static string SchemaSynchronizationDependenciesPage
    {
      get { return "SchemaSynchronizationDependenciesPage"; }
    }

    public static string SchemaSynchronizationIssuesPage
    {
      get { return "SchemaSynchronizationIssuesPage"; }
    }

    public static string SchemaSynchronizationAdditionalScriptsPage
    {
      get { return "SchemaSynchronizationAdditionalScriptsPage"; }
    }

    public static string SchemaSynchronizationSummaryPage
    {
      get { return "SchemaSynchronizationSummaryPage"; }
    }

    public static string SchemaComparison
    {
      get { return "SchemaComparison"; }
    }
  }
}

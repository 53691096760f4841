namespace Devart.SytaTor
{
  internal static partial class SR
  {
    public static string CommandLineProvider_SchemaExportOperationDescription
    {
      get { return "Exports the schema of a database to a script."; }
    }

    public static string RestoreFinishPage_RestoreSuccessMsg
    {
      get { return "The schema has been imported successfully."; }
    }

    public static string RestoreFinishPage_RestoreFailMsg
    {
      get { return "The schema has been imported with errors."; }
    }

    public static string ShemaExportGenerateScriptAs
    {
      get { return "Generate Script As"; }
    }

    public static string DdlOptionDescription_DisableConstraints
    {
      get { return "Disables constraints in the generated script."; }
    }

    public static string DdlOptionDescription_ExcludeColumnDefaultValues
    {
      get { return "Excludes column default values in the generated script."; }
    }

    public static string DdlOptionDescription_FormatDDLText
    {
      get { return "Formats DDL text in the generated script."; }
    }

    public static string DdlOptionDescription_IncludeCascadeConstraints
    {
      get { return "Includes cascade constraints in the generated script."; }
    }

    public static string DdlOptionDescription_IncludeColumnNames
    {
      get { return "Includes column names in the generated script."; }
    }

    public static string DdlOptionDescription_IncludeComments
    {
      get { return "Includes comments in the generated script."; }
    }

    public static string DdlOptionDescription_IncludeConstraints
    {
      get { return "Includes constraints in the generated script."; }
    }

    public static string DdlOptionDescription_IncludeDrop
    {
      get { return "Includes drop in the generated script."; }
    }

    public static string DdlOptionDescription_IncludeIndexes
    {
      get { return "Includes indexes in the generated script."; }
    }

    public static string DdlOptionDescription_IncludePartitionClause
    {
      get { return "Includes partition clause in the generated script."; }
    }

    public static string DdlOptionDescription_IncludePermissions
    {
      get { return "Includes permissions in the generated script."; }
    }

    public static string DdlOptionDescription_IncludePurge
    {
      get { return "Includes purge in the generated script."; }
    }

    public static string DdlOptionDescription_IncludeTriggers
    {
      get { return "Includes triggers in the generated script."; }
    }

    public static string DdlOptionDescription_ListIndividualHashPartitions
    {
      get { return "Lists individual hash partitions in the generated script."; }
    }

    public static string DdlOptionDescription_UseCreateOrReplace
    {
      get { return "Uses create or replace in the generated script."; }
    }

    public static string DdlOptionDescription_UseSchemaNamePrefix
    {
      get { return "Uses schema name prefix in the generated script."; }
    }

    public static string DdlOption_DisableConstraints
    {
      get { return "Disable constraints"; }
    }

    public static string DdlOption_ExcludeColumnDefaultValues
    {
      get { return "Exclude column default values"; }
    }

    public static string DdlOption_FormatDDLText
    {
      get { return "Format DDL text"; }
    }

    public static string DdlOption_IncludeCascadeConstraints
    {
      get { return "Include cascade constraints"; }
    }

    public static string DdlOption_IncludeColumnNames
    {
      get { return "Include column names"; }
    }

    public static string DdlOption_IncludeComments
    {
      get { return "Include comments"; }
    }

    public static string DdlOption_IncludeConstraints
    {
      get { return "Include constraints"; }
    }

    public static string DdlOption_IncludeDrop
    {
      get { return "Include drop"; }
    }

    public static string DdlOption_IncludeIndexes
    {
      get { return "Include indexes"; }
    }

    public static string DdlOption_IncludePartitionClause
    {
      get { return "Include partition clause"; }
    }

    public static string DdlOption_IncludePermissions
    {
      get { return "Include permissions"; }
    }

    public static string DdlOption_IncludePurge
    {
      get { return "Include purge"; }
    }

    public static string DdlOption_IncludeTriggers
    {
      get { return "Include triggers"; }
    }

    public static string DdlOption_ListIndividualHashPartitions
    {
      get { return "List individual hash partitions"; }
    }

    public static string DdlOption_UseCreateOrReplace
    {
      get { return "Use create or replace"; }
    }

    public static string DdlOption_UseSchemaNamePrefix
    {
      get { return "Use schema name prefix"; }
    }

    public static string SchemaImportWizardCaption
    {
      get { return "Schema Import"; }
    }

    public static string ProgressPage_Description
    {
      get { return "Press Next, then Finish to run the script."; }
    }

    public static string FinishPage_Caption
    {
      get { return "Finish"; }
    }

    public static string AbortQuestion
    {
      get { return "Do you want to abort {0}?"; }
    }

    public static string ConfirmFilesReplace
    {
      get { return "These files exist and will be replaced:{0}\n\nContinue?"; }
    }
  }
}

namespace Devart.SytaTor.Oracle
{
  public static partial class OracleSR
  {
    public static string WarningExecuteToSchema
    {
      get { return "ALTER SESSION SET CURRENT_SCHEMA statements in the script can switch it to another schema."; }
    }

    public static string ExecuteScriptFilePage_Description
    {
      get { return "Choose the connection, the schema and the script file to execute."; }
    }

    public static string ExecuteScriptWizard_DatabaseCaption
    {
      get { return "Schema:"; }
    }

    public static string DatabaseExportWizardDdlExportingDatabase
    {
      get { return "Exporting the schema '{0}'..."; }
    }

    public static string CommandLineBackupArgument
    {
      get { return "Exports the objects of an Oracle schema to a SQL script."; }
    }

    public static string CommandLineOptionOutputFile
    {
      get { return "The script file to write."; }
    }

    public static string CommandLineOptionProjectFile
    {
      get { return "The schema export project file."; }
    }

    public static string CommandLineOptionBackupDatabase
    {
      get { return "The schema to export; by default the connection's user."; }
    }

    public static string CommandLineOptionBackupPasswordKey
    {
      get { return "The password of the connection's user."; }
    }

    public static string CommandLineRestoreArgument
    {
      get { return "Imports an Oracle schema from a SQL script."; }
    }

    public static string CommandLineOptionInputFileRestore
    {
      get { return "The script file (.sql, or a .zip holding one .sql file) to import."; }
    }

    public static string CommandLineOptionRestoreDatabase
    {
      get { return "The schema to import the script into."; }
    }

    public static string CommandLineOptionDatabaseKey
    {
      get { return "The schema to execute the script in."; }
    }

    public static string RestoreUnknownDatabaseProgressText
    {
      get { return "Importing the schema..."; }
    }

    public static string RestoreProgressMessage
    {
      get { return "Importing the script into the schema '{0}'..."; }
    }

    public static string CommandLineRestoreMoniker
    {
      get { return "schemaimport"; }
    }

    public static string UserSettings_OracleSchemaExportWizardCaption
    {
      get { return "Oracle Schema Export"; }
    }

    public static string UserSettings_OracleProjectWizardCaption
    {
      get { return "Oracle Schema Export Project"; }
    }

    public static string DdlOptionDescription_ExcludeDollarContained
    {
      get { return "Excludes the objects whose names contain '$' from the generated script."; }
    }

    public static string DdlOptionDescription_ExcludePartitionListForLocalIndex
    {
      get { return "Excludes partition list for local index in the generated script."; }
    }

    public static string DdlOptionDescription_ExcludeStartNextForMView
    {
      get { return "Excludes the START WITH and NEXT clauses from materialized view definitions."; }
    }

    public static string DdlOptionDescription_IncludeBodies
    {
      get { return "Includes bodies in the generated script."; }
    }

    public static string DdlOptionDescription_IncludeCommit
    {
      get { return "Includes commit in the generated script."; }
    }

    public static string DdlOptionDescription_IncludeConnectCommand
    {
      get { return "Includes connect command in the generated script."; }
    }

    public static string DdlOptionDescription_IncludeDefine
    {
      get { return "Includes define in the generated script."; }
    }

    public static string DdlOptionDescription_IncludeIndexPartitionTablespace
    {
      get { return "Includes index partition tablespace in the generated script."; }
    }

    public static string DdlOptionDescription_IncludeNLSParameters
    {
      get { return "Includes NLS parameters in the generated script."; }
    }

    public static string DdlOptionDescription_IncludePartitionTablespace
    {
      get { return "Includes partition tablespace in the generated script."; }
    }

    public static string DdlOptionDescription_IncludePhysicalAttributesClause
    {
      get { return "Includes physical attributes clause in the generated script."; }
    }

    public static string DdlOptionDescription_IncludeSqlBlankLines
    {
      get { return "Includes sql blank lines in the generated script."; }
    }

    public static string DdlOptionDescription_IncludeTablespaces
    {
      get { return "Includes tablespaces in the generated script."; }
    }

    public static string DdlOptionDescription_IncludeUseDatabase
    {
      get { return "Includes use database in the generated script."; }
    }

    public static string DdlOptionDescription_WritePasswordForConnectCommand
    {
      get { return "Writes password for connect command in the generated script."; }
    }

    public static string DdlOption_ExcludeDollarContained
    {
      get { return "Exclude objects with '$' in the name"; }
    }

    public static string DdlOption_ExcludePartitionListForLocalIndex
    {
      get { return "Exclude partition list for local index"; }
    }

    public static string DdlOption_ExcludeStartNextForMView
    {
      get { return "Exclude START WITH and NEXT for materialized views"; }
    }

    public static string DdlOption_IncludeBodies
    {
      get { return "Include bodies"; }
    }

    public static string DdlOption_IncludeCommit
    {
      get { return "Include COMMIT"; }
    }

    public static string DdlOption_IncludeConnectCommand
    {
      get { return "Include connect command"; }
    }

    public static string DdlOption_IncludeDefine
    {
      get { return "Include SET DEFINE OFF"; }
    }

    public static string DdlOption_IncludeIndexPartitionTablespace
    {
      get { return "Include index partition tablespace"; }
    }

    public static string DdlOption_IncludeNLSParameters
    {
      get { return "Include NLS parameters"; }
    }

    public static string DdlOption_IncludePartitionTablespace
    {
      get { return "Include partition tablespace"; }
    }

    public static string DdlOption_IncludePhysicalAttributesClause
    {
      get { return "Include physical attributes clause"; }
    }

    public static string DdlOption_IncludeSqlBlankLines
    {
      get { return "Include sql blank lines"; }
    }

    public static string DdlOption_IncludeTablespaces
    {
      get { return "Include tablespaces"; }
    }

    public static string DdlOption_IncludeUseDatabase
    {
      get { return "Include ALTER SESSION SET CURRENT_SCHEMA"; }
    }

    public static string DdlOption_WritePasswordForConnectCommand
    {
      get { return "Write password for connect command"; }
    }

    public static string SchemaImportFilePage_Caption
    {
      get { return "Schema Import"; }
    }

    public static string SchemaImportFilePage_Description
    {
      get { return "Choose the connection, the schema to import into and the script file."; }
    }

    public static string SchemaImportProgressPage_Caption
    {
      get { return "Import"; }
    }

    public static string EventMonitorSentAlert
    {
      get { return "{0}  Sent to '{1}': {2}"; }
    }

    public static string EventMonitorReceivedAlert
    {
      get { return "{0}  Received from '{1}': {2}"; }
    }

    public static string EventMonitorReceivedPipe
    {
      get { return "{0}  Received from pipe '{1}': {2}"; }
    }

    public static string EventMonitorNoAlerts
    {
      get { return "No alerts '{0}' at {1}."; }
    }

    public static string EventMonitorNoPipeMessages
    {
      get { return "No messages in pipe '{0}' at {1}."; }
    }

    public static string CommentUse
    {
      get { return "--\r\n-- Set current schema\r\n--\r\n"; }
    }

    public static string WarningSchemaPrefixes
    {
      get { return "Objects of the schema are exported without the schema prefix."; }
    }

    public static string SchemaErrorNothingToBackup
    {
      get { return "There are no objects to export."; }
    }

    public static string SchemaExportErrorNoTablesForData
    {
      get { return "No tables are selected to export data."; }
    }

    public static string SchemaExportContentPage_Caption
    {
      get { return "Objects"; }
    }

    public static string SchemaExportContentPage_Description
    {
      get { return "Select the objects to export."; }
    }

    public static string SchemaExportProjectDialogFilter
    {
      get { return "Schema export projects (*.sep)|*.sep|All files (*.*)|*.*"; }
    }

    public static string SchemaExportWizardDdlExportingSchema
    {
      get { return "Exporting schema {0}"; }
    }

    public static string SchemaExportSelectSchemaToExport
    {
      get { return "Select the schema to export."; }
    }

    public static string SchemaExportConnectionPage_Caption
    {
      get { return "Connection"; }
    }

    public static string SchemaExportConnectionPage_Description
    {
      get { return "Select the connection, the schema and the output file."; }
    }

    public static string SchemaExportOptionsPage_Caption
    {
      get { return "Options"; }
    }

    public static string SchemaExportOptionsPage_Description
    {
      get { return "Set the DDL options of the script."; }
    }

    public static string SchemaExportProgressPage_Caption
    {
      get { return "Progress"; }
    }

    public static string SchemaExportFinishPage_Caption
    {
      get { return "Finish"; }
    }
  }
}

namespace Devart.SytaTor.SqlServer
{
  public static partial class MsSqlSR
  {
    public static string WarningExecuteToSchema
    {
      get { return "USE statements in the script can switch it to another database."; }
    }

    public static string DatabaseExportWizardDdlExportingDatabase
    {
      get { return "Exporting the schema of the database '{0}'..."; }
    }

    public static string CommandLineProvider_SchemaExportOperationDescription
    {
      get { return "Exports the schema of a SQL Server database to a script."; }
    }

    public static string CommandLineBackupArgument
    {
      get { return "Exports the schema of a database to a SQL script."; }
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
      get { return "The database to export; by default the connection string's Initial Catalog."; }
    }

    public static string SchemaExport_ServerNotSupported
    {
      get { return "Schema export needs SQL Server 2005 or later."; }
    }

    public static string ExecuteScriptCmdText
    {
      get { return "E&xecute Script..."; }
    }

    public static string ExecuteScriptCmdToolTip
    {
      get { return "Execute a SQL script file on a database"; }
    }

    public static string CategoryTablesViews
    {
      get { return "Tables and Views"; }
    }

    public static string QuoteIdentifiers_Description
    {
      get { return "Encloses all object names in square brackets."; }
    }

    public static string SchemaComparison_CategoryCommon
    {
      get { return "Common"; }
    }

    public static string SchemaComparison_DecryptEncryptedObjects
    {
      get { return "Decrypt encrypted objects"; }
    }

    public static string SchemaComparison_DecryptEncryptedObjectsDescription
    {
      get { return "Scripts the decrypted text of encrypted objects."; }
    }

    public static string SchemaExport_CheckObjectExistence
    {
      get { return "Check object existence"; }
    }

    public static string SchemaExport_EnforceColumnList
    {
      get { return "Enforce column list"; }
    }

    public static string SchemaExport_EnforceColumnListDescription
    {
      get { return "Enforce column list."; }
    }

    public static string SchemaExport_IncludeSystemConstraintNames
    {
      get { return "Include system constraint names"; }
    }

    public static string SchemaExport_IncludeSystemConstraintNamesDescription
    {
      get { return "Include system constraint names."; }
    }

    public static string SchemaExport_ScriptAuthorization
    {
      get { return "Script authorization"; }
    }

    public static string SchemaExport_ScriptAuthorizationDescription
    {
      get { return "Includes authorization in the generated script."; }
    }

    public static string SchemaExport_ScriptChangeTracking
    {
      get { return "Script change tracking"; }
    }

    public static string SchemaExport_ScriptChangeTrackingDescription
    {
      get { return "Includes change tracking in the generated script."; }
    }

    public static string SchemaExport_ScriptCheckConstraints
    {
      get { return "Script check constraints"; }
    }

    public static string SchemaExport_ScriptCheckConstraintsDescription
    {
      get { return "Includes check constraints in the generated script."; }
    }

    public static string SchemaExport_ScriptCollations
    {
      get { return "Script collations"; }
    }

    public static string SchemaExport_ScriptCollationsDescription
    {
      get { return "Includes collations in the generated script."; }
    }

    public static string SchemaExport_ScriptCreateDatabase
    {
      get { return "Script create database"; }
    }

    public static string SchemaExport_ScriptCreateDatabaseDescription
    {
      get { return "Includes create database in the generated script."; }
    }

    public static string SchemaExport_ScriptDMLTriggers
    {
      get { return "Script DML triggers"; }
    }

    public static string SchemaExport_ScriptDMLTriggersDescription
    {
      get { return "Scripts the DML triggers of tables."; }
    }

    public static string SchemaExport_ScriptDataCompression
    {
      get { return "Script data compression"; }
    }

    public static string SchemaExport_ScriptDataCompressionDescription
    {
      get { return "Includes data compression in the generated script."; }
    }

    public static string SchemaExport_ScriptDefaultConstraints
    {
      get { return "Script default constraints"; }
    }

    public static string SchemaExport_ScriptDefaultConstraintsDescription
    {
      get { return "Includes default constraints in the generated script."; }
    }

    public static string SchemaExport_ScriptExtendedProperties
    {
      get { return "Script extended properties"; }
    }

    public static string SchemaExport_ScriptExtendedPropertiesDescription
    {
      get { return "Includes extended properties in the generated script."; }
    }

    public static string SchemaExport_ScriptForeignKeys
    {
      get { return "Script foreign keys"; }
    }

    public static string SchemaExport_ScriptForeignKeysDescription
    {
      get { return "Includes foreign keys in the generated script."; }
    }

    public static string SchemaExport_ScriptFullTextSearch
    {
      get { return "Script full text search"; }
    }

    public static string SchemaExport_ScriptFullTextSearchDescription
    {
      get { return "Includes full text search in the generated script."; }
    }

    public static string SchemaExport_ScriptIndexes
    {
      get { return "Script indexes"; }
    }

    public static string SchemaExport_ScriptIndexesDescription
    {
      get { return "Includes indexes in the generated script."; }
    }

    public static string SchemaExport_ScriptLogins
    {
      get { return "Script logins"; }
    }

    public static string SchemaExport_ScriptLoginsDescription
    {
      get { return "Includes logins in the generated script."; }
    }

    public static string SchemaExport_ScriptPermissions
    {
      get { return "Script permissions"; }
    }

    public static string SchemaExport_ScriptPermissionsDescription
    {
      get { return "Includes permissions in the generated script."; }
    }

    public static string SchemaExport_ScriptPrimaryKeys
    {
      get { return "Script primary keys"; }
    }

    public static string SchemaExport_ScriptPrimaryKeysDescription
    {
      get { return "Includes primary keys in the generated script."; }
    }

    public static string SchemaExport_ScriptStatistics
    {
      get { return "Script statistics"; }
    }

    public static string SchemaExport_ScriptStatisticsDescription
    {
      get { return "Includes statistics in the generated script."; }
    }

    public static string SchemaExport_ScriptUniqueKeys
    {
      get { return "Script unique keys"; }
    }

    public static string SchemaExport_ScriptUniqueKeysDescription
    {
      get { return "Includes unique keys in the generated script."; }
    }

    public static string SchemaExport_ScriptUseDatabase
    {
      get { return "Script use database"; }
    }

    public static string SchemaExport_ScriptUseDatabaseDescription
    {
      get { return "Includes use database in the generated script."; }
    }

    public static string SchemaExport_ScriptUseDatabaseShortDescription
    {
      get { return "Adds a USE statement for the database at the start of the script."; }
    }

    public static string SchemaExport_UseSubSchemaNamePrefix
    {
      get { return "Use sub-schema name prefix"; }
    }

    public static string SchemaExport_UseSubSchemaNamePrefixDescription
    {
      get { return "Use sub schema name prefix."; }
    }

    public static string SchemaSynchronizationOption_CheckObjectExistence
    {
      get { return "Checks whether an object exists before creating or dropping it."; }
    }

    public static string SqlGenerateScriptAsOptionPage
    {
      get { return "Generate Script As"; }
    }
  }
}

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
  }
}

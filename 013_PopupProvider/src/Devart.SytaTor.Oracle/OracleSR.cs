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
  }
}

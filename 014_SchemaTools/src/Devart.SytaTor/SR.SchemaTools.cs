namespace Devart.SytaTor
{
	internal static partial class SR
	{
		public static string CommandLineUnknownSwitch
		{
			get { return "The switch '/{0}' is unknown."; }
		}

		public static string CommandLineUnknownArgument
		{
			get { return "The argument '/{0}' is unknown."; }
		}

		public static string CommandLineOptionConnection
		{
			get { return "The connection string of the server."; }
		}

		public static string CommandLineOptionDatabase
		{
			get { return "The database to work with."; }
		}

		public static string CommandLineOptionInputFile
		{
			get { return "The script file (.sql, or a .zip holding one .sql file) to execute."; }
		}

		public static string CommandLineOptionEncoding
		{
			get { return "The encoding of the script file (name or code page); by default it is taken from the file's byte order mark."; }
		}

		public static string ExecutingScriptPassword
		{
			get { return "The password of the .zip archive."; }
		}

		public static string CommandLineOptionErrorMode
		{
			get { return "What to do after an error: stop (default) or ignore."; }
		}

		public static string CommandLineProvider_ExecuteOperationDescription
		{
			get { return "Executes a SQL script."; }
		}

		public static string ExecuteScriptProgressText
		{
			get { return "Executing the script..."; }
		}

		public static string ExecuteScriptDatabaseProgressText
		{
			get { return "Executing the script on the database '{0}'..."; }
		}

		public static string ExecuteScriptCompletedText
		{
			get { return "The script has been executed successfully."; }
		}

		public static string ExecuteScriptFailedText
		{
			get { return "The script has been executed with errors."; }
		}

		public static string SchemaExportCompletedText
		{
			get { return "The schema has been exported to '{0}'."; }
		}

		public static string ExecuteScriptWizardCaption
		{
			get { return "Execute Script"; }
		}

		public static string ExecuteScriptWizard_DatabaseCaption
		{
			get { return "Database:"; }
		}

		public static string ExecuteScriptFilePage_Description
		{
			get { return "Choose the connection, the database and the script file to execute."; }
		}

		public static string ExecuteScriptErrorsText
		{
			get { return "The script has been executed with {0} error(s)."; }
		}

		public static string DdlOption_GenerateComments
		{
			get { return "Generate comments"; }
		}

		public static string DdlOptionDescription_GenerateComments
		{
			get { return "Adds comments with the object names to the generated script."; }
		}

		public static string ExitCodeSuccess
		{
			get { return "Success"; }
		}

		public static string ExitCodeInvalidArgumentValue
		{
			get { return "Invalid argument value"; }
		}

		public static string ExitCodeServerConnectionFail
		{
			get { return "Server connection failed"; }
		}

		public static string ExitCodeExecutionError
		{
			get { return "Execution error"; }
		}

		public static string ExitCodeIOError
		{
			get { return "Input/output error"; }
		}

		public static string DatabaseBackupStarted
		{
			get { return "Schema export started"; }
		}

		public static string DatabaseBackupFinished
		{
			get { return "Schema export finished"; }
		}

		public static string ErrorOptionsPage_Caption
		{
			get { return "Errors Handling"; }
		}

		public static string ErrorOptionsPage_Description
		{
			get { return "Specify how errors are handled."; }
		}

		public static string SchemaExportCaption
		{
			get { return "Schema Export"; }
		}
	}
}

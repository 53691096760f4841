namespace Devart.Shell
{
	public static class ErrorsRes
	{
		public static class ToolsCenterUsage
		{
			public static string CmdLineListOfPossibleExit
			{
				get { return ErrorsRes.CmdLineListOfPossibleExit; }
			}

			public static string ErrorCodesUsageError
			{
				get { return ErrorsRes.ErrorCodesUsageError; }
			}
		}

		public static string CmdLineInvalidSwitch
		{
			get { return "The required switch '/{0}' is missing or has an invalid value."; }
		}

		public static string CmdLineListOfPossibleExit
		{
			get { return "Shows the list of possible exit codes."; }
		}

		public static string EditorInvalidValue
		{
			get { return "The value '{0}' is invalid."; }
		}

		public static string EmptyDirectory
		{
			get { return "The folder is not specified."; }
		}

		public static string ErrorCodesUsageError
		{
			get { return "Command line usage error."; }
		}

		public static string ErrorGeneral
		{
			get { return "Error: {0}"; }
		}

		public static string FileNameHasInvalidCharacters
		{
			get { return "The file name cannot contain any of the following characters: {0}"; }
		}

		public static string FileNameIsEmpty
		{
			get { return "The file name is not specified."; }
		}

		public static string FileNotExists
		{
			get { return "The file '{0}' does not exist."; }
		}

		public static string FolderNotExists
		{
			get { return "The folder '{0}' does not exist."; }
		}

		public static string InvalidFolderName
		{
			get { return "The folder name cannot contain any of the following characters: {0}"; }
		}

		public static string InvalidRegex
		{
			get { return "The regular expression is invalid."; }
		}

		public static string InvalidValue
		{
			get { return "The value is invalid."; }
		}
	}
}

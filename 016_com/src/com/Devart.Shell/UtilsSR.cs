namespace Devart.Shell
{
	public static class UtilsSR
	{
		public static string AndItem
		{
			get { return "and {0}"; }
		}

		public static string AndNMore
		{
			get { return "and {0} more"; }
		}

		public static string CopyNameFormat
		{
			get { return "{0} - Copy"; }
		}

		public static string CopyNameNumberedFormat
		{
			get { return "{0} - Copy ({1})"; }
		}

		public static string ValidatePathCreateFolder
		{
			get { return "The folder '{0}' does not exist. Do you want to create it?"; }
		}

		public static string ValidatePathEmptyFileName
		{
			get { return "The file name is not specified."; }
		}

		public static string ValidatePathFileNotExist
		{
			get { return "The file '{0}' does not exist."; }
		}

		public static string ValidatePathFolderIsNotSpecified
		{
			get { return "The folder is not specified."; }
		}

		public static string ValidatePathFolderNotExist
		{
			get { return "The folder '{0}' does not exist."; }
		}

		public static string ValidatePathInvalidFileName
		{
			get { return "The file name '{0}' is invalid. A file name cannot contain any of the following characters: {1}"; }
		}

		public static string ValidatePathInvalidFolder
		{
			get { return "The folder '{0}' is invalid or cannot be created."; }
		}

		public static string ValidatePathOverwriteFile
		{
			get { return "The file '{0}' already exists. Do you want to replace it?"; }
		}
	}
}

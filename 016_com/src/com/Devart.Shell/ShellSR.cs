namespace Devart.Shell
{
	public static class ShellSR
	{
		public static string OpenFileDialogCaption
		{
			get { return "Open File"; }
		}

		public static string OptionsForm_Documents
		{
			get { return "Documents"; }
		}

		public static string OptionsForm_DocumentsDescription
		{
			get { return "Settings of documents: opening, saving and recently used files."; }
		}

		public static string OptionsForm_Environment
		{
			get { return "Environment"; }
		}

		public static string OptionsForm_EnvironmentDescription
		{
			get { return "General settings of the environment: appearance, fonts, windows and documents."; }
		}

		public static string SkinOfficeDark
		{
			get { return "Office Dark"; }
		}

		public static string SkinOfficeLight
		{
			get { return "Office Light"; }
		}

		public static string SkinVsBlue
		{
			get { return "Visual Studio Blue"; }
		}

		public static string SkinVsDark
		{
			get { return "Visual Studio Dark"; }
		}

		public static string SkinVsLight
		{
			get { return "Visual Studio Light"; }
		}

		public static string UserSettings_GeneralCaption
		{
			get { return "General"; }
		}

		public static string UserSettings_GeneralDescription
		{
			get { return "General settings of the application."; }
		}

		public static string UserSettings_OptionsCaption
		{
			get { return "Options"; }
		}

		public static string UserSettings_OptionsDescription
		{
			get { return "Settings made on the pages of the Options dialog."; }
		}

		public static string ViewStartPageCmdText
		{
			get { return "Start Page"; }
		}

		public static string ViewStartPageCmdTooltip
		{
			get { return "Show the Start Page"; }
		}
	}
}

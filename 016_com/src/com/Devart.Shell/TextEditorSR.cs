namespace Devart.Shell
{
	public static class TextEditorSR
	{
		public static string FormatDocumentCmdText
		{
			get { return "Format Document"; }
		}

		public static string OptionsForm_TextEditor
		{
			get { return "Text Editor"; }
		}

		public static string UndoActionBreak
		{
			get { return "New Line"; }
		}

		public static string UndoActionDelete
		{
			get { return "Delete"; }
		}

		public static string UndoActionDeleteBlock
		{
			get { return "Delete Block"; }
		}

		public static string UndoActionInsert
		{
			get { return "Type"; }
		}

		public static string UndoActionInsertBlock
		{
			get { return "Insert Block"; }
		}

		public static string UndoActionUnbreak
		{
			get { return "Join Lines"; }
		}

		public static string UserSettings_TextCaption
		{
			get { return "Text"; }
		}

		public static string UserSettings_TextEditorCaption
		{
			get { return "Text Editor"; }
		}

		public static string UserSettings_TextEditorDescription
		{
			get { return "Settings of the text editor: formatting, fonts and colors."; }
		}
	}
}

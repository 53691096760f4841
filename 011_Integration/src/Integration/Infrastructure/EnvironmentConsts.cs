/*
 * Holds the fixed strings that integration code uses to find things in the Visual Studio shell by
 * name. These cover command bars and popup menus, command names, options pages and their
 * properties, fonts-and-colors item names, and text editor registry subpaths. Each value must
 * match the host's name exactly, spaces included, because it serves as a lookup key.
 */
namespace Devart.Shell {
	static class EnvironmentConsts {
		/// <summary>
		/// Command bar and popup menu names often differ from the constant's name; for example,
		/// VSPopupMenu holds "Sql Editor Context Menu".
		/// </summary>
		public const string MainMenuBar = "Menubar";

		public const string ToolsMenu = "Tools";

		public const string EditMenu = "Edit";

		public const string IntelliSenseMenu = "IntelliSense";

		public const string SSMSPopupMenu = "SQL Files Editor Context";

		public const string ResultsGridCommandBar = "SQL Results Grid Tab Context";

		public const string VSPopupMenu = "Sql Editor Context Menu";

		public const string WindowTabPopupMenu = "Easy MDI Document Window";

		/// <summary>
		/// Command names take the Category.Command form, with a dot between the two parts.
		/// </summary>
		public const string PasteCommandName = "Edit.Paste";

		public const string CloseAllButThisCommandName = "File.CloseAllButThis";

		public const string RefreshSuggestionsCommandName = "Edit.RefreshLocalCache";

		public const string EditIntelliSenseCmdBar = "CREditIntelliSense";

		public const string GeneralPage = "General";

		public const string HighlightCurrentLineProperty = "HighlightCurrentLine";

		public const string FontsAndColorsCategory = "FontsAndColors";

		public const string TextEditorPage = "TextEditor";

		public const string FontFamilyProperty = "FontFamily";

		public const string FontSizeProperty = "FontSize";

		public const string FontsAndColorsItemsProperty = "FontsAndColorsItems";

		/// <summary>
		/// These are item names in the fonts-and-colors list. Most are display names with spaces,
		/// while HighlightedReference carries a path-like "MarkerFormatDefinition/" prefix.
		/// </summary>
		public const string KeywordProperty = "Keyword";

		public const string IdentifierProperty = "Identifier";

		public const string SystemFunctionProperty = "SQL System Function";

		public const string SqlOperatorProperty = "SQL Operator";

		public const string SelectedTextProperty = "Selected Text";

		public const string PlainTextProperty = "Plain Text";

		public const string BraceMatchingRectangle = "Brace Matching (Rectangle)";

		public const string HighlightedReference = "MarkerFormatDefinition/HighlightedReference";

		public const string DependentSnippetMarker = "Code Snippet Dependent Field";

		public const string SnippetField = "Code Snippet Field";

		public const string StringLiteral = "SQL String";

		/// <summary>
		/// Both registry roots start with a backslash and name no hive, so they are subpaths. Their
		/// last segments equal SqlPage and TSqlPage.
		/// </summary>
		public const string SsmsTextEditorOptionsRegistryRoot = @"\Text Editor\SQL";

		public const string VsTextEditorOptionsRegistryRoot = @"\Text Editor\T-SQL90";

		public const string AutoListMembersProperty = "AutoListMembers";

		public const string AutoListParamsProperty = "AutoListParams";

		public const string SqlPage = "SQL";

		public const string TSqlPage = "T-SQL90";

		public const string SSDTPage = "SQL Server Tools";

		/// <summary>
		/// This has the same value as TextEditorPage, under a separate name.
		/// </summary>
		public const string TextEditorCategory = "TextEditor";

		/// <summary>
		/// Tab and indent option names come in two spellings, with and without the space, such as
		/// "Tab Size" and "TabSize". As different strings, one will not match a lookup meant for
		/// the other.
		/// </summary>
		public const string TabSizeOption = "Tab Size";

		public const string KeepTabsOption = "Insert Tabs";

		public const string IndentSizeOption = "Indent Size";

		public const string TabSizeOptionNoSpace = "TabSize";

		public const string KeepTabsOptionNoSpace = "InsertTabs";

		public const string IndentSizeOptionNoSpace = "IndentSize";

		public const string SqlEditorKey = "SqlEditor";
		public const string MaxScriptSizeValueName = "MaxScriptSize";
	}
}

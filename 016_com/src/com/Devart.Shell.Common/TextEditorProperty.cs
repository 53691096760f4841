/*
 * Collects string keys for text editor properties, covering behavior switches, colors and font,
 * gutter and line display, scroll bars, the navigation bar, splitting and bookmarks. Each value is
 * spelled the same as its field name, so nameof on a field yields the same string.
 */
namespace Devart.Shell.Common
{
	/// <summary>
	/// Because these are const, each value is copied into any assembly compiled against it, so
	/// changing a string here only reaches those assemblies after they are rebuilt.
	/// </summary>
	public static class TextEditorProperty
	{
		public const string AllowOutlining = "AllowOutlining";

		public const string AllowBraceMatching = "AllowBraceMatching";

		public const string AcceptTabs = "AcceptTabs";

		public const string AllowUndo = "AllowUndo";

		public const string BackColor = "BackColor";

		public const string ForeColor = "ForeColor";

		public const string BorderVisible = "BorderVisible";

		public const string Font = "Font";

		public const string TextBuffer = "TextBuffer";

		public const string GutterVisible = "GutterVisible";

		public const string GutterWidth = "GutterWidth";

		public const string HoldCaret = "HoldCaret";

		public const string NavigateBeyondEol = "NavigateBeyondEol";

		public const string NavigateOptions = "NavigateOptions";

		public const string SelectWordEnabled = "SelectWordEnabled";

		public const string WordWrap = "WordWrap";

		public const string DrawLineModifiers = "DrawLineModifiers";

		public const string DrawStatementContours = "DrawStatementContours";

		public const string ScrollBars = "ScrollBars";

		public const string ShowNavigationBar = "ShowNavigationBar";

		public const string HideNavigationBarIfEmpty = "HideNavigationBarIfEmpty";

		public const string AllowNavigationBar = "AllowNavigationBar";

		public const string PopupMenuId = "PopupMenuId";

		public const string Inplaced = "Inplaced";

		public const string AllowSplitHorz = "AllowSplitHorz";

		public const string AllowSplitVert = "AllowSplitVert";

		public const string ShowErrorHints = "ShowErrorHints";

		public const string AllowBookmarks = "AllowBookmarks";

		public const string AllowLineBookmarks = "AllowLineBookmarks";

		public const string ShowLineNumbers = "ShowLineNumbers";

		public const string LineHeight = "LineHeight";

		public const string TextAreaHeight = "TextAreaHeight";

		public const string CornerPanel = "CornerPanel";

		public const string ClientSize = "ClientSize";

		public const string VisibleScrollBars = "VisibleScrollBars";

		public const string IsVerticalScrollBarInChars = "IsVerticalScrollBarInChars";

		public const string IsCaretChangedAfterModifications = "IsCaretChangedAfterModifications";

		public const string DoubleBuffer = "DoubleBuffer";

		public const string ViewWhiteSpaces = "ViewWhiteSpaces";

		public const string EolSymbol = "EolSymbol";

		public const string HasRightBorderLine = "HasRightBorderLine";

		public const string HighlightCurrentLine = "HighlightCurrentLine";

		public const string SyntaxEdit = "SyntaxEdit";

		public const string SyntaxPainter = "SyntaxPainter";

		public const string LineSeparator = "LineSeparator";
	}
}

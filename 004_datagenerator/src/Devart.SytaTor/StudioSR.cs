namespace Devart.SytaTor
{
	internal static class StudioSR
	{
		public static string ConnectionRequired
		{
			get { return "A database connection is required. Do you want to create a new connection?"; }
		}

		public static string DatabaseBar_DisplayName
		{
			get { return "&Database"; }
		}

		public static string InvalidMruCount
		{
			get { return "The number of items must be between 1 and 24."; }
		}

		public static string NewObjectCmdText
		{
			get { return "New Database &Object..."; }
		}

		public static string NewObjectCmdToolTip
		{
			get { return "New Database Object"; }
		}

		public static string NewQueryBuilderToolCmdTooltip
		{
			get { return "New Query"; }
		}

		public static string NewSqlEditorCmdText2
		{
			get { return "&SQL"; }
		}

		public static string NewSqlEditorCmdToolTip
		{
			get { return "New SQL"; }
		}

		public static string RecentFilesControl_NoRecentProjects
		{
			get { return "No recent projects"; }
		}

		public static string RecentFilesControl_NoRecentProjectsDescription
		{
			get { return "Projects you open or save will appear here."; }
		}

		public static string Standard
		{
			get { return "Standard"; }
		}

		public static string StartPageCaption
		{
			get { return "Start Page"; }
		}

		public static string StartPageCreateQuery
		{
			get { return "Create new query"; }
		}

		public static string StartPageCreateSql
		{
			get { return "Create new SQL document"; }
		}

		public static string StartPageLoadLastProject
		{
			get { return "Load last project"; }
		}

		public static string StartPageShowDataComparisonWizard
		{
			get { return "Show data comparison wizard"; }
		}

		public static string StartPageShowEmpty
		{
			get { return "Show empty environment"; }
		}

		public static string StartPageShowSchemaComparisonWizard
		{
			get { return "Show schema comparison wizard"; }
		}

		public static string StartPageShowStartPage
		{
			get { return "Show Start Page"; }
		}
	}
}

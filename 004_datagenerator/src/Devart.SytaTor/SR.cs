namespace Devart.SytaTor
{
	internal static partial class SR
	{
		public static string ActivateProductCommandText
		{
			get { return "&Activate Product..."; }
		}

		public static string DeactivateProductCommandText
		{
			get { return "&Deactivate Product..."; }
		}

		public static string InvalidRecentFile
		{
			get { return "The file '{0}' cannot be found. It has been removed from the recent files list."; }
		}

		public static string NewObjectNewCmdText
		{
			get { return "Database &Object..."; }
		}

		public static string NewObjectNewCmdToolTip
		{
			get { return "New Database Object"; }
		}

		public static string NewQueryBuilderNewCmdText
		{
			get { return "&Query"; }
		}
	}
}

namespace Devart.SytaTor
{
	internal static class SR
	{
		public static string ActivateProductCommandText
		{
			get { return "&Activate Product..."; }
		}

		public static string DeactivateProductCommandText
		{
			get { return "&Deactivate Product..."; }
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

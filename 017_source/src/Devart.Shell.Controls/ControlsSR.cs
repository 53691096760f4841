namespace Devart.Shell.Controls
{
	public static class ControlsSR
	{
		public static string ClearFilter
		{
			get { return "Clear filter"; }
		}

		public static string Search
		{
			get { return "Search"; }
		}

		public static string VisitOnlineForum
		{
			get { return "Visit online forum"; }
		}

		public static string VisitProductPage
		{
			get { return "Visit product page"; }
		}

		public static string VisitSupportPage
		{
			get { return "Visit support page"; }
		}
	}
}

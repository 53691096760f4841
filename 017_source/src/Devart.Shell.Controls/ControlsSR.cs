namespace Devart.Shell.Controls
{
	public static class ControlsSR
	{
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

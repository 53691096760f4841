namespace Devart.Shell
{
	public static partial class GlossaryRes
	{
		public static string Alpha
		{
			get { return "Alpha"; }
		}

		public static string Beta
		{
			get { return "Beta"; }
		}

		public static string CTP
		{
			get { return "CTP"; }
		}

		public static string QuantitiesOf
		{
			get { return "{0} of {1}"; }
		}

		public static string Schemas
		{
			get { return "Schemas"; }
		}

		public static string Version
		{
			get { return "Version"; }
		}
	}
}

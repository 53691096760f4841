namespace Devart.Shell
{
	public static partial class GlossaryRes
	{
		public static string OkButton
		{
			get { return "OK"; }
		}

		public static string AnyFileFilter
		{
			get { return "All files (*.*)|*.*"; }
		}
	}
}

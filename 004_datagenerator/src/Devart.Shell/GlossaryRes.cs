namespace Devart.Shell
{
	public static class GlossaryRes
	{
		public static string Version
		{
			get { return "Version"; }
		}
	}
}

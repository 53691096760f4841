namespace Devart.Shell
{
	public static class StringsRes
	{
		public static string DevartCopyrightFormat
		{
			get { return "Copyright © 1997-{0} Devart. All rights reserved."; }
		}
	}
}

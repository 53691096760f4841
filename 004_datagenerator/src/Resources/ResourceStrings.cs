namespace Resources
{
	internal static class ResourceStrings
	{
		public static string GetString2(int id)
		{
			switch (id)
			{
				case 27186:
					return "FileName";
				default:
					return string.Empty;
			}
		}
	}
}

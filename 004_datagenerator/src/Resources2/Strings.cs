namespace Resources2
{
	internal static class Strings
	{
		public static string Lookup(string text)
		{
			return text;
		}

		public static string BuildAvatarInitials(string firstName, string lastName)
		{
			return LicenseHelpers.LicenseHelper.GetBestAcronym(firstName ?? string.Empty, lastName ?? string.Empty);
		}
	}
}

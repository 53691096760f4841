/*
 * String constants that name interaction sources, such as Help, Install or TrialExpired. Each
 * value is spelled the same as its field name, and because they are const, the values are compiled
 * into calling assemblies.
 */
namespace Devart.Shell.Common
{
	public static class UtmInteractionSource
	{
		public const string Features = "Features";

		public const string Help = "Help";

		public const string RSS = "RSS";

		public const string Logo = "Logo";

		public const string Install = "Install";

		public const string Uninstall = "Uninstall";

		public const string InApp = "InApp";

		public const string PopUp = "PopUp";

		public const string Activate = "Activate";

		public const string TrialExpired = "TrialExpired";

		public const string TrialExpires = "TrialExpires";

		public const string LicenseExpires = "LicenseExpires";
	}
}

/*
 * Declares, purely through attributes, an empty settings provider that gives the Oracle project
 * wizard its own user settings entry in the Options category. The entry is tied to the Projects
 * feature, and its caption and description use the OracleSR resource type.
 */
using System.Runtime.CompilerServices;
using Devart.SytaTor.Oracle;
using Devart.Shell;
using Devart.Shell.Common;

namespace OracleUserSettings
{
	#region OracleProjectWizardSettings class

	[OptionsUserSettingsCategory]
	[UserSettingsOptionAttribute("OracleProjectWizard", Category = "Options",
		Name = "UserSettings_OracleProjectWizardCaption",
		Description = "UserSettings_OracleProjectWizardCaption",		
		Resource = typeof(OracleSR))]
	[UserSettingsProviderAttribute(Feature="Projects")]
	internal class OracleProjectWizardSettings : UserSettingsProvider
	{
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public OracleProjectWizardSettings()
		{
		}
	}

	#endregion
}

/*
 * Declares, through attributes alone, a user settings provider for the Projects feature, listed
 * under the Options category, with caption resources looked up in OracleSR.
 */
using Devart.Shell;
using Devart.Shell.Common;
using Devart.SytaTor;

namespace Devart.SytaTor.SchemaTools.Oracle
{
	[OptionsUserSettingsCategory]
	[UserSettingsOption("OracleProjectWizard", Category = "Options", Name = "UserSettings_OracleProjectWizardCaption", Description = "UserSettings_OracleProjectWizardCaption", Resource = typeof(Devart.SytaTor.Oracle.OracleSR))]
	[UserSettingsProvider(Feature = "Projects")]
	internal class OracleProjectWizardUserSettingsProvider : UserSettingsProvider
	{
	}
}

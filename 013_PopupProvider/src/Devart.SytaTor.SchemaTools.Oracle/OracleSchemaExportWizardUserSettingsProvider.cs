/*
 * Declares, through attributes alone, a user settings provider for the SchemaExportWizard feature,
 * listed under the Options category, with caption and description resources in OracleSR.
 */
using Devart.Shell;
using Devart.Shell.Common;
using Devart.SytaTor;
using Devart.SytaTor.Oracle;

namespace Devart.SytaTor.SchemaTools.Oracle
{
	[UserSettingsOption("OracleSchemaExportWizard", Category = "Options", Name = "UserSettings_OracleSchemaExportWizardCaption", Description = "UserSettings_OracleSchemaExportWizardDescription", Resource = typeof(OracleSR))]
	[OptionsUserSettingsCategory]
	[UserSettingsProvider(Feature = "SchemaExportWizard")]
	internal class OracleSchemaExportWizardUserSettingsProvider : UserSettingsProvider
	{
	}
}

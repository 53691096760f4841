/*
 * Declares, through attributes alone, a user settings provider for the GenerateScriptAs feature,
 * listed under the Options category, with caption and description resources looked up in SR.
 */
using Devart.Shell;
using Devart.Shell.Common;
using Devart.SytaTor;

namespace Devart.SytaTor.SchemaTools.Oracle
{
	[UserSettingsOption("OracleGenerateScriptAs", Category = "Options", Name = "ShemaExportGenerateScriptAs", Description = "ShemaExportGenerateScriptAs", Resource = typeof(SR))]
	[OptionsUserSettingsCategory]
	[UserSettingsProvider(Feature = "GenerateScriptAs")]
	internal class OracleGenerateScriptAsUserSettingsProvider : UserSettingsProvider
	{
	}
}

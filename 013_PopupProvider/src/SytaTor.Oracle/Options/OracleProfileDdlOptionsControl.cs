/*
 * Option page for general DDL profile settings that decides at construction which option groups to
 * show. It adds the schema export wizard and Generate Script As groups when the SchemaExport
 * command exists, and the project wizard group when the module with the given Guid is registered.
 */
using System;
using System.Collections.Generic;
using Devart.SytaTor.SchemaTools;
using Devart.Shell;

namespace Devart.SytaTor.Oracle
{
	[GenerateScriptOptionPageCategory]
	[OptionPage(Id = "PageDdlOptions", Name = "General", Resource = typeof (GlossaryRes), Category = GenerateScriptOptionPageCategory.Category, Feature = "GenerateDDL")]
	public class OracleProfileDdlOptionsControl : ProfileDdlOptionsControl
	{
		public OracleProfileDdlOptionsControl()
			: base(null)
		{
			var list = new List<string>(3);
			if (ServiceManager.Commands.FindCommand("SchemaExport", "SchemaExport") != null)
			{
				list.Add("OracleSchemaExportWizard");
				list.Add("OracleGenerateScriptAs");
			}
			if (ServiceManager.Modules.IsModuleRegistered(new Guid("3A8B0E94-DF3A-4b19-9ED6-4C543155EFDB")))
			{
				list.Add("OracleProjectWizard");
			}
			// If neither check passes, the array is empty, not null.
			optionGroupNames = list.ToArray();
		}
	}
}

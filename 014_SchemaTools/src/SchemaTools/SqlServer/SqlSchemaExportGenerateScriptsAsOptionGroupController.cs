/*
 * Controls how the Generate Script As options are shown. It hides ScriptCreateDatabase,
 * DisableForeignKeys and DropKeys and shows every other name. It gives a short description only
 * for ScriptUseDatabase and null for all others.
 */
using Devart.SytaTor.SqlServer;
using Devart.Shell;

namespace Devart.SytaTor.SchemaTools.SqlServer {
    /// <summary>
    /// The SQL Generate Script As Option Group controller.
    /// </summary>
    internal class SqlSchemaExportGenerateScriptsAsOptionGroupController: SqlSchemaExportOptionGroupController<SqlGenerateScriptsAsOptionsGroup>
    {
		public override bool IsVisible(object context, IOptionGroup group, string name)
		{
			if (name == "ScriptCreateDatabase" || name == "DisableForeignKeys" || name == "DropKeys")
				return false;

            return true;
        }

		public override string GetDescription(object context, IOptionGroup group, string name)
		{
			if (name == "ScriptUseDatabase")
				return MsSqlSR.SchemaExport_ScriptUseDatabaseShortDescription;

			return null;
        }
    }
}

/*
 * Defines the "SqlServerGenerateScriptsWizard" option group, whose name the export command
 * provider returns as its option group. It uses the generic controller, and Clone keeps the group
 * name, copies values through CopyTo and carries over ServerInformation.
 */
using Devart.SytaTor.SchemaTools.SqlServer;
using Devart.SytaTor.SqlServer;
using Devart.Shell;

namespace App.SqlServer.Export {
    /// <summary>
    /// Schema export scripting options
    /// </summary>
    [OptionGroupController(typeof(SqlSchemaExportOptionGroupController<SqlGenerateScriptsWizardOptionsGroup>))]
    [OptionGroup(Name = "SqlServerGenerateScriptsWizard", Feature = "SchemaExportWizard")]
    internal class SqlGenerateScriptsWizardOptionsGroup : SqlSchemaExportOptionGroup
    {
        public override object Clone() {
            SqlGenerateScriptsWizardOptionsGroup group = new SqlGenerateScriptsWizardOptionsGroup{optionGroup = optionGroup};
            CopyTo(group);
            group.ServerInformation = ServerInformation;
            return group;
        }

        /// <summary>
        /// The returned text is the page caption shown for this group.
        /// </summary>
        public override string ToString() {
            return MsSqlSR.SqlGenerateScriptOptionPage;
        }
    }
}

/*
 * Defines the persisted "SqlServerGenerateScriptAs" option group. It holds a hidden SetNoExecOff
 * flag and the script type, which defaults to CreateTo. It also answers for an option named
 * IgnoreDatabaseObjectExtendedProperties, derived from ScriptExtendedProperties.
 */
using System.ComponentModel;
using Devart.SytaTor;
using Devart.SytaTor.SqlServer;
using Devart.Shell;

namespace Devart.SytaTor.SchemaTools.SqlServer {
    [OptionGroup(Name = "SqlServerGenerateScriptAs", Feature = "SchemaTools")]
    [OptionGroupController(typeof(SqlSchemaExportGenerateScriptsAsOptionGroupController))]
    internal class SqlGenerateScriptsAsOptionsGroup : SqlSchemaExportOptionGroup {
        public SqlGenerateScriptsAsOptionsGroup() {
            optionGroup = "SqlServerGenerateScriptAs";
        }

        [Persistent]
        [Browsable(false)]
        [DefaultValue(false)]
        public bool SetNoExecOff;

        [DefaultValue(GeneateScriptType.CreateTo)]
        [Persistent]
        public GeneateScriptType GeneateScriptType { get; set; }

        public override object Clone() {
            // The clone keeps the group name, takes values through CopyTo, and is then given the
            // same ServerInformation.
            SqlGenerateScriptsAsOptionsGroup group = new SqlGenerateScriptsAsOptionsGroup{optionGroup = optionGroup};
            CopyTo(group);
            group.ServerInformation = ServerInformation;
            return group;
        }

        public override object GetValue(string optionName) {
            // The value is the negation, so a group with ScriptExtendedProperties true reports
            // false here.
            if (optionName == "IgnoreDatabaseObjectExtendedProperties")
                return !ScriptExtendedProperties;
            return base.GetValue(optionName);
        }

        public override bool IsOptionSupported(string optionName) {
            // Reported as supported even though it is derived and has no stored field of its own.
            if (optionName == "IgnoreDatabaseObjectExtendedProperties")
                return true;
            return base.IsOptionSupported(optionName);
        }

        public override string ToString() {
            return MsSqlSR.SqlGenerateScriptAsOptionPage;
        }
    }
}

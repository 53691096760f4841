/*
 * Handles the "execute" command for the SQL provider. It adds a createdatabase/cb option that asks
 * the restore to create the target database when it is missing, and all other options are passed
 * to the base provider. When that option is on, a database name is required before the restore
 * object is configured.
 */
using System.Data.Common;
using Devart.SytaTor;
using Devart.SytaTor.SchemaTools;
using Devart.SytaTor.SqlServer;
using Devart.Shell;
using Devart.Shell.Core.CommandLine;

namespace App.SqlServer.Export {
    [CommandLineProvider("execute", Feature = "ExecuteScriptCmd")]
    internal class SqlExecuteCommandLineProvider : ExecuteCommandLineProvider {
        /// <summary>
        /// Stays false unless the option is read under the "execute" group, and
        /// SetSpecificRestoreProperties reads it later, so ReadOption must run first.
        /// </summary>
        bool createDatabase;

        public SqlExecuteCommandLineProvider()
            : base(Devart.SytaTor.Constants.SqlProviderId) {
            executeToDatabase = MsSqlSR.WarningExecuteToSchema;
        }

        public override void ReadOption(string group, ICommandLineOption option) {
            // Lower-casing makes matching case-insensitive, so "CB" and "CreateDatabase" both
            // match.
            string lowerCaseName = option.Name.ToLowerInvariant();
            if (lowerCaseName == "createdatabase" || lowerCaseName == "cb") {
                // Under any other group the option is swallowed: it is neither set here nor
                // forwarded to base.
                if (group == "execute") // only for the execute command
                    createDatabase = true;
            } else {
                base.ReadOption(group, option);
            }
        }

        protected override bool SetSpecificRestoreProperties(Restore restore)
        {
            if (createDatabase)
            {
                // Creating a database needs a name, so a missing or empty Database is a usage
                // error rather than a silent no-op.
                if (string.IsNullOrEmpty(Database)) {
                    throw new CommandLineUsageException(DbErrorsRes.RequiredCmdLineOptionDatabase);
                }
                restore.CreateDbIfNotExists = createDatabase;
            }
            return true;
        }
    }
}

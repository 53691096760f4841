/*
 * Implements the "script" command for SQL Server schema export. BeforeDoWork opens the connection
 * if needed and refuses old servers. DoWorkInternal sends the "script" argument to Export and
 * anything else to the base DoWork. A Database option takes priority over the connection string:
 * PrepareConnections writes it into InitialCatalog, and GetDatabaseName falls back to that
 * catalog, so one of the two must be given. A malformed connection string becomes command-line
 * error code 15.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Devart.Common;
using Devart.SytaTor;
using Devart.Data.SqlServer;
using Devart.SytaTor.SchemaTools;
using Devart.SytaTor.SqlServer;
using Devart.Shell;
using Devart.Shell.Core.CommandLine;

namespace App.SqlServer.Export {
    [CommandLineProvider("script", Feature = "SchemaExportCmd")]
    internal class SchemaExportScriptCommandLineProvider : SchemaExportCommandLineProvider {
        public SchemaExportScriptCommandLineProvider()
            : base(Devart.SytaTor.Constants.SqlProviderId) {
            // Sets the progress text and argument name that the base provider reads.
            schemaExportProgress = MsSqlSR.DatabaseExportWizardDdlExportingDatabase;
            schemaExportArgument = "script";
        }

        public override string OperationDescription {
            get { return MsSqlSR.CommandLineProvider_SchemaExportOperationDescription; }
        }

        /// <summary>
        /// Names the option group whose settings this command uses.
        /// </summary>
        protected override string SchemaExportOptionGroupName {
            get { return "SqlServerGenerateScriptsWizard"; }
        }

        public override IDictionary<string, string> GetOptionsDescription(String argument,
            CommandLineOutputFormatType outputFormat) {
            IDictionary<string, string> options = base.GetOptionsDescription(argument, outputFormat);
            // The argument is compared case-insensitively here; the empty key describes the
            // argument itself, and the rest are its options.
            if (String.Compare(argument, "script", StringComparison.OrdinalIgnoreCase) == 0) {
                options.Add(String.Empty, MsSqlSR.CommandLineBackupArgument);
                options.Add("outputfile", MsSqlSR.CommandLineOptionOutputFile);
                options.Add("projectfile", MsSqlSR.CommandLineOptionProjectFile);
                options.Add("database", MsSqlSR.CommandLineOptionBackupDatabase);
            }
            return options;
        }

        public override IDictionary<string, string> GetArgumentsDescription() {
            return new Dictionary<string, string> {
                {"script", MsSqlSR.CommandLineBackupArgument}
            };
        }

        protected override void BeforeDoWork(ICommandLine commandLine) {
            base.BeforeDoWork(commandLine);
            // The version check below needs an open connection, so opening comes first.
            if (!ConnectionSupport.IsOpen) {
                try {
                    ConnectionSupport.Open();
                } catch (DbException e) {
                    // A driver failure becomes exit code 40 carrying the driver's message.
                    throw new CommandLineException(40, e.Message);
                }
            }
            // A server whose version number is below 9000000 is refused before any export work
            // starts.
            if (ConnectionSupport.ServerInformation.ServerVersionNumber < 9000000)
                throw new MessageException(MsSqlSR.SchemaExport_ServerNotSupported);
        }

        protected override int DoWorkInternal(ICommandLine commandLine) {
            // This comparison is case-sensitive, unlike the one in GetOptionsDescription.
            if (Argument == "script") {
                return Export();
            }
            return DoWork(commandLine);
        }

        /// <summary>
        /// For example, with Database "Sales" the result is "Sales" and nothing is parsed. With no
        /// Database and "Server=x;Initial Catalog=Db1" the result is "Db1". With neither, it is a
        /// usage error.
        /// </summary>
        protected override string GetDatabaseName(string connectionString) {
            if (!string.IsNullOrEmpty(Database)) {
                return Database;
            }
            SqlConnectionStringBuilder builder = GetConnectionString(connectionString);
            if (string.IsNullOrEmpty(builder.InitialCatalog)) {
                throw new CommandLineUsageException(DbErrorsRes.RequiredCmdLineOptionDatabase);
            }
            return builder.InitialCatalog;
        }


        protected override void PrepareConnections()
        {
            if (!string.IsNullOrEmpty(Database))
            {
                SqlConnectionStringBuilder builder = GetConnectionString(ConnectionString);
                // string.Equals is ordinal, so "sales" against "Sales" still rewrites. The rewrite
                // comes before base.PrepareConnections so the base sees the new string.
                if (!string.Equals(builder.InitialCatalog, Database))
                {
                    builder.InitialCatalog = Database;
                    ConnectionString = builder.ConnectionString;
                }
            }
            base.PrepareConnections();
        }

        SqlConnectionStringBuilder GetConnectionString(string connectionString)
        {
            try
            {
                return new SqlConnectionStringBuilder(connectionString);
            }
            catch (ArgumentException e)
            {
                // SqlConnectionStringBuilder rejects malformed strings with ArgumentException.
                // That is reported as code 15 with the string and the parser's message.
                throw new CommandLineException(15, string.Format(DbErrorsRes.InvalidConnectionString, connectionString, e.Message));
            }
        }
    }
}

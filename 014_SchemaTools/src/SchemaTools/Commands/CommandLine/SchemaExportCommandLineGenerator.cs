/*
 * A schema-export command-line generator whose only change is the main argument "script", which
 * matches the command name the export provider answers to.
 */
using Devart.SytaTor;
using Devart.SytaTor.SchemaTools;
using Devart.SytaTor.SqlServer;
using Devart.Shell;

namespace App.SqlServer.Export {
    internal class ScriptExportCommandLineGenerator : SchemaExportCommandLineGenerator {
        public ScriptExportCommandLineGenerator(IIocContainer container, ConnectableCommandLineParameters parameters)
            : base(container, parameters) {
        }

        public override string MainArgument
        {
            get
            {
                return "script";
            }
        }
    }
}

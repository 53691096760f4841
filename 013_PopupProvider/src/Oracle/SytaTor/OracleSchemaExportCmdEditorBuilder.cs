/*
 * Produces the Oracle schema export command-line text. It seeds the token list with its
 * generator's main argument, adds each attribute key flagged as enabled, and lets that generator
 * render the list.
 */
using System.Collections.Generic;
using Devart.Shell;
using System.Linq;
using Devart.SytaTor.UI.CommandLineSettingsEditor;

namespace Devart.SytaTor.SchemaTools
{
    public class OracleSchemaExportCmdEditorBuilderModel : SchemaExportCmdEditorBuilderModel
    {
        private OracleSchemaExportCommandLineGenerator cmdGen;

        public OracleSchemaExportCmdEditorBuilderModel(IIocContainer container, SchemaExportCommandLineParameters parameters)
            : base(container, parameters)
        {
            // Constructed directly as the Oracle generator, so its overrides for "database" and
            // "projectfile" apply to the text built here.
            cmdGen = new OracleSchemaExportCommandLineGenerator(container, parameters);
        }

        public override string GetGeneratorType()
        {
            return "SchemaExport";
        }

        public override string GetCmdText()
        {
            var tokens = new List<string> { cmdGen.MainArgument };
            tokens.AddRange(this.AttributesToEnabledStatus.Where(el => el.Value).Select(el => el.Key));

            return cmdGen.GetCommandLineText(tokens);
        }
    }
}

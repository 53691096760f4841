/*
 * Builds the command-line text for the Oracle schema import editor. It starts the token list with
 * "schemaimport", adds each attribute key whose enabled flag is true, and hands the list to a
 * generator resolved from the container with the same container and parameters.
 */
using System.Collections.Generic;
using System.Linq;

using Devart.Shell;


namespace Devart.SytaTor.SchemaTools
{
    public class OracleSchemaImportCmdEditorModel : SchemaImportCmdEditorModel
    {
        private ExecuteCommandLineGenerator cmdGen;
        public OracleSchemaImportCmdEditorModel(IIocContainer container, ExecuteCommandLineParameters parameters)
            : base(container, parameters)
        {
            cmdGen = container.Resolve<SchemaImportCommandLineGenerator>(container, parameters);
        }

        public override string GetGeneratorType()
        {
            return "SchemaImport";
        }

        public override string GetCmdText()
        {
            var tokens = new List<string> { "schemaimport" };
            // Only keys mapped to true are kept, in the dictionary's enumeration order, after the
            // fixed leading token.
            tokens.AddRange(this.AttributesToEnabledStatus.Where(el => el.Value).Select(el => el.Key));
            return cmdGen.GetCommandLineText(tokens);
        }
    }
}

/*
 * Overrides how single attributes are written into the Oracle schema import command line. The
 * "schemaimport" key is written with no value, and the "database" key is written under the name
 * "schema" with the parameters' database name. Every other key falls back to the base generator.
 */
using System.Text;

namespace Devart.SytaTor.SchemaTools
{
    public class OracleSchemaImportCommandLineGenerator : SchemaImportCommandLineGenerator
    {
        public OracleSchemaImportCommandLineGenerator(Devart.Shell.IIocContainer container, Devart.SytaTor.SchemaTools.ExecuteCommandLineParameters parameters)
            : base(container, parameters)
        {
        }


        protected override void AppendAttributeText(StringBuilder sb, string attributeName)
        {
            var cmdLineParameters = (ExecuteCommandLineParameters)Parameters;
            switch (attributeName)
            {
                case "schemaimport":
                    AppendFormatedAttributeText(sb, attributeName, null);
                    break;
                case "database":
                    // The cast requires Parameters to be a ConnectableCommandLineParameters, or it
                    // throws InvalidCastException.
                    AppendFormatedAttributeText(sb, "schema", ((ConnectableCommandLineParameters)Parameters).DatabaseName);
                    break;
                default:
                    base.AppendAttributeText(sb, attributeName);
                    break;
            }
        }

    }
}

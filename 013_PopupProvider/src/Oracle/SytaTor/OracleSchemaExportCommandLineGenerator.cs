/*
 * Oracle-specific rendering for the schema export command line. The main argument is
 * "schemaexport", and "projectfile" is written as a file attribute whose value comes from
 * ProjectFile. "database" is written under the name "schema" with the database name, and every
 * other key is handled by the base generator.
 */
using System.Text;

namespace Devart.SytaTor.SchemaTools
{
    public class OracleSchemaExportCommandLineGenerator : SchemaExportCommandLineGenerator
    {
        public OracleSchemaExportCommandLineGenerator(Shell.IIocContainer container, Devart.SytaTor.ConnectableCommandLineParameters parameters)
            : base(container, parameters)
        {

        }

        public override string MainArgument
        {
            get
            {
                return "schemaexport";
            }
        }

        protected override void AppendAttributeText(StringBuilder sb, string attributeName)
        {
            switch (attributeName)
            {
                case "projectfile":
                    // The value is looked up through GetFileAttributeValue below.
                    AppendFileAttributeText(sb, attributeName);
                    break;
                case "database":
                    AppendFormatedAttributeText(sb, "schema", ((ConnectableCommandLineParameters)Parameters).DatabaseName);
                    break;
                default:
                    base.AppendAttributeText(sb, attributeName);
                    break;
            }
        }

        /// <summary>
        /// Supplies the "projectfile" value for AppendFileAttributeText. The cast throws
        /// InvalidCastException if Parameters is not a SchemaExportCommandLineParameters.
        /// </summary>
        protected override string GetFileAttributeValue(string optionName)
        {
            var cmdParams = (SchemaExportCommandLineParameters)this.Parameters;

            if (optionName == "projectfile")
                return cmdParams.ProjectFile;

            return base.GetFileAttributeValue(optionName);
        }
    }
}

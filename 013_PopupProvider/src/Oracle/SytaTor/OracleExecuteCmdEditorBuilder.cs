/*
 * Changes only the label of the "database" attribute in the Oracle execute command-line editor to
 * an Oracle-specific resource string. Every other key gets its label from the base builder.
 */
using Devart.Shell;

namespace Devart.SytaTor.SchemaTools
{
    internal class OracleExecuteCmdEditorBuilder : ExecuteCmdEditorBuilder
    {
        public OracleExecuteCmdEditorBuilder(IIocContainer container, ExecuteCommandLineParameters parameters)
            : base(container, parameters)
        {
        }

        protected override string GetAttributeName(string attributeKey)
        {
            if (attributeKey == "database")
            {
                return SchemaToolsSR.OracleSchemaImportCommandLineSettingsEditor_Database;
            }
            return base.GetAttributeName(attributeKey);
        }
    }
}

/*
 * Customizes the Oracle schema import command-line editor. Its main attribute is "schemaimport",
 * and the "database" attribute gets an Oracle-specific label and tooltip. All other attributes
 * keep the base builder's view models and names.
 */
using System.Linq;
using System.Collections.Generic;

using Devart.Shell;

namespace Devart.SytaTor.SchemaTools
{
    public class OracleSchemaImportCmdEditorBuilder : SchemaImportCmdEditorBuilder
    {
        public OracleSchemaImportCmdEditorBuilder(IIocContainer container, ExecuteCommandLineParameters parameters)
            : base(container, parameters)
        {
        }

        public override string MainAttributeName
        {
            get { return "schemaimport"; }
        }

        protected override IList<UI.CommadLineSettingsEditor.ViewModels.CmdAttributeViewModel> BuildAttributesViewModel()
        {
            var attrAvailable = base.BuildAttributesViewModel();
            // Requires the base list to contain an entry keyed "database". Without one,
            // FirstOrDefault yields null and setting the tooltip throws NullReferenceException.
            var dbAttr = attrAvailable.FirstOrDefault(el => el.AttributeKey == "database");

            dbAttr.CustomAttributeToolTip = Devart.SytaTor.Oracle.OracleSR.CommandLineOptionRestoreDatabase;

            return attrAvailable;
        }

        protected override string GetAttributeName(string attributeKey)
        {
            if (attributeKey == "database")
            {
                return SchemaToolsSR.OracleSchemaImportCommandLineSettingsEditor_Database;
            }
            else
            {
                return base.GetAttributeName(attributeKey);
            }
        }
    }
}

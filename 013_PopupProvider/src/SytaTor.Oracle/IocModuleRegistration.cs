/*
 * Registers Oracle versions of the schema tools in a child container created under the Oracle
 * provider id, so that resolving a general schema-tool type there yields its Oracle counterpart.
 * The attribute ties this registration to the SchemaTools feature.
 */
using Devart.SytaTor.SchemaTools;
using Devart.SytaTor.SchemaTools.Oracle;
using Devart.SytaTor.Wizards;
using Devart.Shell;

namespace Devart.SytaTor.Oracle
{
	[IocRegistration(Feature = "SchemaTools")]
	public class IocModuleRegistration : IIocModuleRegistration
	{
		public void Register(IIocContainerBuilder container)
		{
			// Every registration below goes into this provider child container, not into the
			// container passed in, so it applies only when resolving for Oracle.
			IIocContainerBuilder builder = container.CreateContainer(Devart.SytaTor.Constants.OracleProviderId);
			builder.Register<OracleSchemaExport, Devart.SytaTor.SchemaTools.SchemaExport>();
			builder.Register<OracleRestore, Devart.SytaTor.SchemaTools.Restore>();

			builder.Register<Devart.SytaTor.Wizards.OracleExecuteScriptWizard, Devart.SytaTor.SchemaTools.ExecuteScriptWizard>();
			// The general execute generator and parameters are also registered by name against
			// their base types, beside the Oracle generator mapped to ExecuteCommandLineGenerator
			// on the next line.
			builder.Register<Devart.SytaTor.SchemaTools.ExecuteCommandLineGenerator, BaseCommandLineGenerator>("ExecuteCommandLineGenerator");
			builder.Register<OracleExecuteCommandLineGenerator, Devart.SytaTor.SchemaTools.ExecuteCommandLineGenerator>();
			builder.Register<Devart.SytaTor.SchemaTools.ExecuteCommandLineParameters, BaseCommandLineParameters>("ExecuteCommandLineParameters");
			builder.Register<Devart.SytaTor.SchemaTools.OracleSchemaImportCommandLineGenerator, Devart.SytaTor.SchemaTools.SchemaImportCommandLineGenerator>();
			builder.Register<Devart.SytaTor.SchemaTools.OracleSchemaImportCmdEditorBuilder, Devart.SytaTor.SchemaTools.SchemaImportCmdEditorBuilder>();
			builder.Register<OracleExecuteCmdEditorBuilder, Devart.SytaTor.SchemaTools.ExecuteCmdEditorBuilder>();
			builder.Register<Devart.SytaTor.SchemaTools.OracleSchemaImportCmdEditorModel, Devart.SytaTor.SchemaTools.SchemaImportCmdEditorModel>();
			builder.Register<Devart.SytaTor.SchemaTools.Oracle.OracleSchemaExportCmdEditorBuilder, Devart.SytaTor.SchemaTools.SchemaExportCmdEditorBuilder>();
			builder.Register<Devart.SytaTor.SchemaTools.OracleSchemaExportCommandLineGenerator, Devart.SytaTor.SchemaTools.SchemaExportCommandLineGenerator>();
		}
	}
}

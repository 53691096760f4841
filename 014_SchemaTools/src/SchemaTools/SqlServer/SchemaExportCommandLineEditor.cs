/*
 * Builds the SQL Server command-line settings editor for schema export. It reports "script" as its
 * main attribute and creates its model from the container and the parameters.
 */
using System.Data.Common;
using Devart.Common;
using Devart.SytaTor;
using Devart.SytaTor.SchemaTools;
using Devart.SytaTor.SqlServer;
using Devart.SytaTor.UI.CommandLineSettingsEditor;
using Devart.Shell;
using Devart.Shell.Core.CommandLine;

namespace Devart.SytaTor.SchemaTools.SqlServer
{
	public class SqlSchemaExportCmdEditorBuilder : SchemaExportCmdEditorBuilder
	{
		// Methods
		public SqlSchemaExportCmdEditorBuilder(IIocContainer container, SchemaExportCommandLineParameters parameters)
			: base(container, parameters)
		{
		}

		// Properties
		public override string MainAttributeName => "script";

		// Methods
		protected override void InitializeModel(BaseCommandLineParameters parameters)
		{
			// The cast requires the parameters to be SchemaExportCommandLineParameters; any other
			// type throws InvalidCastException.
			base.Model = new SchemaExportCmdEditorBuilderModel(base.Container, (SchemaExportCommandLineParameters)parameters);
		}
	}
}

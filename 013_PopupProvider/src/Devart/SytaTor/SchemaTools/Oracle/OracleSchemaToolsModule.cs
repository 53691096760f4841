/*
 * Registers the Oracle schema tool commands, menus and handlers, and runs the wizards behind them.
 * InitializeCommands adds the commands and menu controls. RegisterCommandHandlers then binds the
 * same command names to the handler methods. Both apply the same feature checks (GenerateScriptAs,
 * ExportImportUtility, EventMonitor), so each command added also gets a handler. Handlers either
 * use the object the command was invoked on or look up an Oracle connection, then start an export
 * or import wizard, generate a script, or show the event monitor window. Both overrides call the
 * base method first.
 */
using System.Runtime.InteropServices;
using Devart.Shell;
using Devart.SytaTor;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.Oracle;
using Devart.SytaTor.SchemaTools;
using Devart.SytaTor.Wizards.Export;

namespace Devart.SytaTor.SchemaTools.Oracle
{
	/// <summary>
	/// The Module and Guid attributes carry the same GUID; GetType().GUID in InitializeCommands
	/// reads the Guid attribute, so both command groups are registered under this value.
	/// </summary>
	[Module("19BB7595-D64F-4B54-A493-A77BD1C4EC1B", false, Feature = "SchemaTools")]
	[Guid("19BB7595-D64F-4B54-A493-A77BD1C4EC1B")]
	internal class OracleSchemaToolsModule : SchemaToolsModule
	{
		/// <summary>
		/// Supplies the Oracle provider id to the base module.
		/// </summary>
		protected override System.Guid ProviderId => Constants.OracleProviderId;

		protected override string GenerateScriptAsOptionsName => "OracleGenerateScriptAs";

		/// <summary>
		/// The groups are registered before any AddCommand call that names them; every command
		/// below uses one of these two groups.
		/// </summary>
		public override void InitializeCommands()
		{
			base.InitializeCommands();
			ICommandService commands = ServiceManager.Commands;
			ICommandBarService commandBars = ServiceManager.CommandBars;
			commands.RegisterCommandGroup("SchemaExport", GetType().GUID);
			commands.RegisterCommandGroup("SchemaTools", GetType().GUID);
			// Three script kinds (Create, Drop, DropAndCreate) times three outputs (document, new
			// file, clipboard) give nine commands, all with empty text and tooltip.
			if (ServiceManager.Features.IsAvailable("GenerateScriptAs"))
			{
				commands.AddCommand("SchemaExportGenerateScriptAsCreate", "SchemaExport", "Database", string.Empty, string.Empty, 1306, CommandBehaviour.Visible);
				commands.AddCommand("SchemaExportGenerateScriptAsCreateToNewFile", "SchemaExport", "Database", string.Empty, string.Empty, 1306, CommandBehaviour.Visible);
				commands.AddCommand("SchemaExportGenerateScriptAsCreateClipboard", "SchemaExport", "Database", string.Empty, string.Empty, 1306, CommandBehaviour.Visible);
				commands.AddCommand("SchemaExportGenerateScriptAsDrop", "SchemaExport", "Database", string.Empty, string.Empty, 1306, CommandBehaviour.Visible);
				commands.AddCommand("SchemaExportGenerateScriptAsDropToNewFile", "SchemaExport", "Database", string.Empty, string.Empty, 1306, CommandBehaviour.Visible);
				commands.AddCommand("SchemaExportGenerateScriptAsDropClipboard", "SchemaExport", "Database", string.Empty, string.Empty, 1306, CommandBehaviour.Visible);
				commands.AddCommand("SchemaExportGenerateScriptAsDropAndCreate", "SchemaExport", "Database", string.Empty, string.Empty, 1306, CommandBehaviour.Visible);
				commands.AddCommand("SchemaExportGenerateScriptAsDropAndCreateToNewFile", "SchemaExport", "Database", string.Empty, string.Empty, 1306, CommandBehaviour.Visible);
				commands.AddCommand("SchemaExportGenerateScriptAsDropAndCreateClipboard", "SchemaExport", "Database", string.Empty, string.Empty, 1306, CommandBehaviour.Visible);
			}
			// The ExportImportMenu command and a menu bar of the same name are placed under
			// CRDatabaseMenu; the utility buttons below attach to this bar at positions 30 and 40.
			commands.AddCommand("ExportImportMenu", "SchemaExport", "Database", DbStringsRes.ExpImpText, DbStringsRes.ExpImpText, -1, CommandBehaviour.Visible);
			commandBars.AddCommandBar(CommandBarType.Menu, "ExportImportMenu", DbStringsRes.ExpImpText, "CRDatabaseMenu", 2510, true);
			// Each action exists in two forms: the plain command works on the invoking object,
			// while the Menu variant ignores it and uses GetDefaultConnection.
			commands.AddCommand("SchemaExport", "SchemaExport", "Database", DbStringsRes.SchemaExportMenuText, DbStringsRes.SchemaExportMenuTooltip, 1306, CommandBehaviour.Visible);
			commands.AddCommand("SchemaExportMenu", "SchemaExport", "Database", DbStringsRes.SchemaExportMenuText, DbStringsRes.SchemaExportMenuTooltip, 1306, CommandBehaviour.Visible);
			commands.AddCommand("SchemaImport", "SchemaExport", "Database", DbStringsRes.SchemaImportMenuText, DbStringsRes.SchemaImportMenuTooltip, 1305, CommandBehaviour.Visible);
			commands.AddCommand("SchemaImportMenu", "SchemaExport", "Database", DbStringsRes.SchemaImportMenuText, DbStringsRes.SchemaImportMenuTooltip, 1305, CommandBehaviour.Visible);
			if (ServiceManager.Features.IsAvailable("ExportImportUtility"))
			{
				commands.AddCommand("ExportUtility", "SchemaExport", "Database", OracleSR.UtilityExportMenuText, OracleSR.UtilityExportMenuTooltip, 1302, CommandBehaviour.Visible);
				commands.AddCommand("ImportUtility", "SchemaExport", "Database", OracleSR.UtilityImportMenuText, OracleSR.UtilityImportMenuTooltip, 1301, CommandBehaviour.Visible);
				commandBars.AddBarControl(CommandBarControlType.Button, "ExportUtility", "SchemaExport", "ExportImportMenu", 30);
				commandBars.AddBarControl(CommandBarControlType.Button, "ImportUtility", "SchemaExport", "ExportImportMenu", 40);
			}
			// EventMonitor is the only command in the SchemaTools group and sits directly in
			// CRDatabaseMenu rather than in ExportImportMenu.
			if (ServiceManager.Features.IsAvailable("EventMonitor"))
			{
				commands.AddCommand("EventMonitor", "SchemaTools", "Database", OracleSR.EventMonitorCmdText, OracleSR.EventMonitorCmdToolTip, 20003, CommandBehaviour.Visible);
				commandBars.AddBarControl(CommandBarControlType.Button, "EventMonitor", "SchemaTools", "CRDatabaseMenu", 1530);
			}
		}

		/// <summary>
		/// The group argument must match the one used for the command in AddCommand, and the
		/// feature checks mirror those in InitializeCommands.
		/// </summary>
		protected override void RegisterCommandHandlers()
		{
			base.RegisterCommandHandlers();
			RegisterCommandHandlers("SchemaExport", "SchemaExport", SchemaExport_Invoke, null);
			RegisterCommandHandlers("SchemaExportMenu", "SchemaExport", SchemaExportMenu_Invoke, null);
			RegisterCommandHandlers("SchemaImport", "SchemaExport", SchemaImport_Invoke, null);
			RegisterCommandHandlers("SchemaImportMenu", "SchemaExport", SchemaImportMenu_Invoke, null);
			if (ServiceManager.Features.IsAvailable("GenerateScriptAs"))
			{
				RegisterCommandHandlers("SchemaExportGenerateScriptAsCreate", "SchemaExport", GenerateScriptAsCreateNewDocument_Invoke, null);
				RegisterCommandHandlers("SchemaExportGenerateScriptAsCreateToNewFile", "SchemaExport", GenerateScriptAsCreateNewFile_Invoke, null);
				RegisterCommandHandlers("SchemaExportGenerateScriptAsCreateClipboard", "SchemaExport", GenerateScriptAsCreateClipboard_Invoke, null);
				RegisterCommandHandlers("SchemaExportGenerateScriptAsDrop", "SchemaExport", GenerateScriptAsDropNewDocument_Invoke, null);
				RegisterCommandHandlers("SchemaExportGenerateScriptAsDropToNewFile", "SchemaExport", GenerateScriptAsDropNewFile_Invoke, null);
				RegisterCommandHandlers("SchemaExportGenerateScriptAsDropClipboard", "SchemaExport", GenerateScriptAsDropClipboard_Invoke, null);
				RegisterCommandHandlers("SchemaExportGenerateScriptAsDropAndCreate", "SchemaExport", GenerateScriptAsDropAndCreateNewDocument_Invoke, null);
				RegisterCommandHandlers("SchemaExportGenerateScriptAsDropAndCreateToNewFile", "SchemaExport", GenerateScriptAsDropAndCreateNewFile_Invoke, null);
				RegisterCommandHandlers("SchemaExportGenerateScriptAsDropAndCreateClipboard", "SchemaExport", GenerateScriptAsDropAndCreateClipboard_Invoke, null);
			}
			if (ServiceManager.Features.IsAvailable("ExportImportUtility"))
			{
				RegisterCommandHandlers("ExportUtility", "SchemaExport", ExportUtility_Invoke, null);
				RegisterCommandHandlers("ImportUtility", "SchemaExport", ImportUtility_Invoke, null);
			}
			if (ServiceManager.Features.IsAvailable("EventMonitor"))
			{
				RegisterCommandHandlers("EventMonitor", "SchemaTools", EventMonitor_Invoke, null);
			}
		}

		/// <summary>
		/// Prefers the Oracle explorer's current connection. It falls back to the connection
		/// service's default Oracle connection when no explorer service is registered, when there
		/// is no current connection, or when the current connection belongs to another provider.
		/// Callers reach the result only through null-conditional access.
		/// </summary>
		private IDataConnection GetDefaultConnection()
		{
			IIocContainer container = ServiceManager.GetContainer(Constants.OracleProviderId);
			IDataConnection dataConnection = (container.IsRegistered<IExplorerService>() ? container.Resolve<IExplorerService>().CurrentConnection : null);
			if (dataConnection == null || dataConnection.Provider != Constants.OracleProviderId)
			{
				dataConnection = ServiceManager.GetService<IDataConnectionService>().GetDefaultConnection(Constants.OracleProviderId);
			}
			return dataConnection;
		}

		/// <summary>
		/// Resolves a connection and runs the export wizard (export true) or the import wizard
		/// (export false). A connection taken from the invoking object wins. Otherwise the current
		/// connection is used if it is Oracle. Failing that, the service's default is used, or the
		/// user is asked to add one when no connections exist. If everything yields null, the
		/// method returns without showing a wizard.
		/// </summary>
		private static void ExportUtility(bool export, object instance)
		{
			IDataConnectionSupport dataConnectionSupport = PopupProviderUtils.GetConnectionSupportByObject(instance, false);
			if (dataConnectionSupport == null)
			{
				IDataConnection currentConnection = SytaTorUtils.GetCurrentConnection(true);
				if (currentConnection?.Provider != Constants.OracleProviderId)
				{
					IDataConnectionService service = ServiceManager.GetService<IDataConnectionService>();
					// The service is read as a collection; a Count of zero means no connections
					// exist yet, so the user is prompted to create an Oracle one instead.
					currentConnection = ((((System.Collections.ICollection)service).Count != 0) ? service.GetDefaultConnection(Constants.OracleProviderId) : service.PromptAndAddConnection(Constants.OracleProviderId, true));
				}
				if (currentConnection == null)
				{
					return;
				}
				dataConnectionSupport = currentConnection.ConnectionSupport;
			}
			IWizard wizard = (export ? ((IWizard)new UtilityExportWizard()) : ((IWizard)new ImportWizard()));
			try
			{
				wizard.SetProperty("ConnectionSupport", dataConnectionSupport);
				// Only an Oracle schema object is passed as Schema; any other instance contributes
				// at most its connection.
				if (instance is Devart.SytaTor.DbObjects.Oracle.OracleSchema)
				{
					wizard.SetProperty("Schema", instance);
				}
				wizard.Execute();
			}
			catch (System.OperationCanceledException)
			{
			}
		}

		private void SchemaExport_Invoke(ICommand command, ref CommandStatus status, object instance)
		{
			// The same instance is tried both as a database object and as a connection support;
			// whichever cast does not apply passes null.
			SchemaToolsModule.ExportSchema(new OracleSchemaExportWizard(), instance as IDbObject, instance as IDataConnectionSupport);
		}

		private void SchemaExportMenu_Invoke(ICommand command, ref CommandStatus status, object instance)
		{
			IDataConnection defaultConnection = GetDefaultConnection();
			SchemaToolsModule.ExportSchema(new OracleSchemaExportWizard(), null, defaultConnection?.ConnectionSupport);
		}

		private void SchemaImport_Invoke(ICommand command, ref CommandStatus status, object instance)
		{
			// The invoking object is handed over unconverted, unlike the export handler.
			SchemaToolsModule.ImportSchema(new OracleSchemaImportWizard(), instance);
		}

		private void SchemaImportMenu_Invoke(ICommand command, ref CommandStatus status, object instance)
		{
			// No object is passed, only the connection support, or null when no connection was
			// found.
			IDataConnection defaultConnection = GetDefaultConnection();
			SchemaToolsModule.ImportSchema(new OracleSchemaImportWizard(), defaultConnection?.ConnectionSupport);
		}

		/// <summary>
		/// Each GenerateScriptAs handler maps its command to one script kind and one output target;
		/// the registered command name decides the pair.
		/// </summary>
		private void GenerateScriptAsCreateClipboard_Invoke(ICommand command, ref CommandStatus status, object instance)
		{
			GenerateScriptAs(GeneateScriptType.Create, instance, OutputType.ClipBoard);
		}

		private void GenerateScriptAsCreateNewDocument_Invoke(ICommand command, ref CommandStatus status, object instance)
		{
			GenerateScriptAs(GeneateScriptType.Create, instance, OutputType.NewDocument);
		}

		private void GenerateScriptAsCreateNewFile_Invoke(ICommand command, ref CommandStatus status, object instance)
		{
			GenerateScriptAs(GeneateScriptType.Create, instance, OutputType.NewFile);
		}

		private void GenerateScriptAsDropAndCreateClipboard_Invoke(ICommand command, ref CommandStatus status, object instance)
		{
			GenerateScriptAs(GeneateScriptType.DropAndCreate, instance, OutputType.ClipBoard);
		}

		private void GenerateScriptAsDropNewDocument_Invoke(ICommand command, ref CommandStatus status, object instance)
		{
			GenerateScriptAs(GeneateScriptType.Drop, instance, OutputType.NewDocument);
		}

		private void GenerateScriptAsDropNewFile_Invoke(ICommand command, ref CommandStatus status, object instance)
		{
			GenerateScriptAs(GeneateScriptType.Drop, instance, OutputType.NewFile);
		}

		private void GenerateScriptAsDropClipboard_Invoke(ICommand command, ref CommandStatus status, object instance)
		{
			GenerateScriptAs(GeneateScriptType.Drop, instance, OutputType.ClipBoard);
		}

		private void GenerateScriptAsDropAndCreateNewDocument_Invoke(ICommand command, ref CommandStatus status, object instance)
		{
			GenerateScriptAs(GeneateScriptType.DropAndCreate, instance, OutputType.NewDocument);
		}

		private void GenerateScriptAsDropAndCreateNewFile_Invoke(ICommand command, ref CommandStatus status, object instance)
		{
			GenerateScriptAs(GeneateScriptType.DropAndCreate, instance, OutputType.NewFile);
		}

		/// <summary>
		/// Both utility handlers share ExportUtility and differ only in the export flag.
		/// </summary>
		private void ExportUtility_Invoke(ICommand command, ref CommandStatus status, object instance)
		{
			ExportUtility(export: true, instance);
		}

		private void ImportUtility_Invoke(ICommand command, ref CommandStatus status, object instance)
		{
			ExportUtility(export: false, instance);
		}

		private void EventMonitor_Invoke(ICommand command, ref CommandStatus status, object instance)
		{
			// If the tool window is not found, the null-conditional call skips Show and nothing
			// happens.
			ServiceManager.Windows.FindToolWindow(Constants.OracleEventMonitorToolWindowId)?.Show();
		}
	}
}

/*
 * Adapts the shared schema export wizard to Oracle. The constructor sets the provider id, an
 * OracleSchemaExport engine and the option group name, and InitSpecificConstants replaces the
 * message texts with Oracle ones. RegisterPages adds connection, objects, DDL options, error,
 * progress and finish pages after the base pages. SaveAsCommandLine opens a command-line settings
 * editor filled from the wizard's current state. GetConnectionSupport replaces the stored
 * connection when only the template holds a password.
 */
using System.Windows.Forms;
using Devart.Shell;
using Devart.Data.Oracle;
using Devart.SytaTor;
using Devart.SytaTor.Oracle;
using Devart.SytaTor.SchemaTools;
using Devart.SytaTor.Wizards;
using Devart.SytaTor.UI.CommadLineSettingsEditor;
using Devart.SytaTor.UI.CommandLineSettingsEditor;

namespace Devart.SytaTor.SchemaTools.Oracle
{
	internal class OracleSchemaExportWizard : SchemaExportWizard
	{
		public OracleSchemaExportWizard()
		{
			base.Provider = Devart.SytaTor.Constants.OracleProviderId;
			base.SchemaExport = new OracleSchemaExport();
			// Same key as the OracleSchemaExportWizard user settings option declared next to this
			// wizard.
			optionGroupName = "OracleSchemaExportWizard";
		}

		public override bool CustomDatabases => true;

		public override void SaveAsCommandLine()
		{
			using (CmdSettingsEditorForm cmdSettingsEditorForm = new CmdSettingsEditorForm(base.Container, 1306, SytaTor.SR.SchemaExportCaption))
			{
				// When FileNameEnd is empty the .sql extension is added, so FullFileName "export"
				// gives "export.sql"; otherwise FullFileName is used as it is.
				string outputFile = (string.IsNullOrEmpty(base.FileNameEnd) ? string.Format("{0}{1}", base.FullFileName, ".sql") : base.FullFileName);
				SchemaExportCommandLineParameters schemaExportCommandLineParameters = new SchemaExportCommandLineParameters
				{
					ProviderId = base.Provider,
					Parent = cmdSettingsEditorForm,
					Connection = this.ConnectionSupport,
					DatabaseName = base.databaseName,
					OutputFile = outputFile,
					ProjectFile = userTemplateName
				};
				OracleSchemaExportCmdEditorBuilder schemaExportCmdEditorBuilder = new OracleSchemaExportCmdEditorBuilder(base.Container, schemaExportCommandLineParameters);
				cmdSettingsEditorForm.Initialize(schemaExportCmdEditorBuilder);
				cmdSettingsEditorForm.ShowDialog();
			}
		}

		protected override IDataConnectionSupport GetConnectionSupport(string connectionName, SchemaExportTemplate template)
		{
			IDataConnectionSupport connectionSupport = base.GetConnectionSupport(connectionName, template);
			// The replacement happens only when the stored connection has no Password entry, or an
			// empty one, and the template's connection string, parsed by
			// OracleConnectionStringBuilder, holds a non-empty password.
			if ((!connectionSupport.DataConnection.SecurityInfo.ContainsKey("Password") || string.IsNullOrEmpty(connectionSupport.DataConnection.SecurityInfo["Password"])) && !string.IsNullOrEmpty(new OracleConnectionStringBuilder(template.ConnectionString).Password))
			{
				// A new connection support object comes from the provider's factory and takes the
				// template's full connection string. It is registered with the connection service
				// and returned instead of the base result.
				connectionSupport = (IDataConnectionSupport)((IFactory)ServiceManager.GetService<IDatabaseProviderService>()[base.Provider]).CreateObject("DataConnectionSupport");
				connectionSupport.ConnectionString = template.ConnectionString;
				ServiceManager.GetService<IDataConnectionService>().AddConnection(connectionSupport);
			}
			return connectionSupport;
		}

		protected override void InitSpecificConstants()
		{
			base.InitSpecificConstants();
			// The begin and end headers use the general database backup texts from SR, while the
			// other texts come from OracleSR.
			schemaExportBeginHeader = SR.DatabaseBackupStarted;
			schemaExportEndHeader = SR.DatabaseBackupFinished;
			warningSchemaPrefixes = OracleSR.WarningSchemaPrefixes;
			nothingToExport = OracleSR.SchemaErrorNothingToBackup;
			noTablesForData = OracleSR.SchemaExportErrorNoTablesForData;
			selectObjectsText = OracleSR.SchemaExportContentPage_Description;
			saveDialogFilter = OracleSR.SchemaExportProjectDialogFilter;
			schemaExportExportingSchemaText = OracleSR.SchemaExportWizardDdlExportingSchema;
			selectSchemaToExport = OracleSR.SchemaExportSelectSchemaToExport;
		}

		protected override void RegisterPages()
		{
			base.RegisterPages();
			// These pages follow the pages added by base.RegisterPages, in the order listed here.
			RegisterPage(typeof(SchemaExportConnectionPage), "PageSchemaConnection", OracleSR.SchemaExportConnectionPage_Caption, OracleSR.SchemaExportConnectionPage_Description, HelpKeywords.SchemaExportConnectionPage);
			RegisterPage(typeof(OracleSchemaExportObjectsPage), "PageSchemaMode", OracleSR.SchemaExportContentPage_Caption, OracleSR.SchemaExportContentPage_Description, HelpKeywords.SchemaExportObjectsPage);
			RegisterPage(typeof(DdlOptionsPage), "PageDdlOptions", OracleSR.SchemaExportOptionsPage_Caption, OracleSR.SchemaExportOptionsPage_Description, HelpKeywords.SchemaExportOptionsPage);
			RegisterPage(base.ErrorOptionsPageType, "PageErrorsOptions", SR.ErrorOptionsPage_Caption, SR.ErrorOptionsPage_Description, HelpKeywords.SchemaExportErrorsPage);
			RegisterPage(typeof(Devart.Shell.Wizards.ProgressPage), "PageProgress", OracleSR.SchemaExportProgressPage_Caption, SR.ProgressPage_Description, HelpKeywords.SchemaExportProgressPage);
			RegisterPage(typeof(SchemaExportFinishPage), "PageFinish", OracleSR.SchemaExportFinishPage_Caption, DbStringsRes.FinishPage_Description, HelpKeywords.SchemaExportFinishPage);
		}
	}
}

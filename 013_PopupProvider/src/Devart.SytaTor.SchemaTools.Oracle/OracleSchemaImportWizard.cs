/*
 * Sets up the schema import wizard for Oracle with a connection page, a progress page and a finish
 * page, and gives the connection page the OracleSR execute-to-schema warning text.
 */
using Devart.Shell;
using Devart.Shell.Wizards;
using Devart.SytaTor;
using Devart.SytaTor.Oracle;
using Devart.SytaTor.SchemaTools;
using Devart.SytaTor.Wizards;

namespace Devart.SytaTor.SchemaTools.Oracle
{
	internal class OracleSchemaImportWizard : SchemaImportWizard
	{
		public OracleSchemaImportWizard()
		{
			base.Provider = Devart.SytaTor.Constants.OracleProviderId;
		}

		protected override WizardPage CreatePage()
		{
			WizardPage wizardPage = base.CreatePage();
			// Only the page with id PageSchemaConnection, registered below as an
			// ExecuteScriptConnectionPage, gets the warning; every other page is returned
			// unchanged.
			if (wizardPage.Id == "PageSchemaConnection")
			{
				((ExecuteScriptConnectionPage)(object)wizardPage).WarningText = OracleSR.WarningExecuteToSchema;
			}
			return wizardPage;
		}

		protected override void RegisterPages()
		{
			// base.RegisterPages is not called here, so this override registers only these three
			// pages.
			RegisterPage(typeof(ExecuteScriptConnectionPage), "PageSchemaConnection", OracleSR.SchemaImportFilePage_Caption, OracleSR.SchemaImportFilePage_Description, HelpKeywords.SchemaImportFilePage);
			RegisterPage(typeof(Devart.Shell.Wizards.ProgressPage), "PageProgress", OracleSR.SchemaImportProgressPage_Caption, SR.ProgressPage_Description, HelpKeywords.SchemaImportProgressPage);
			RegisterPage(typeof(Devart.Shell.Wizards.FinishPage), "PageFinish", SR.FinishPage_Caption, DbStringsRes.FinishPage_Description, HelpKeywords.SchemaImportFinishPage);
		}
	}
}

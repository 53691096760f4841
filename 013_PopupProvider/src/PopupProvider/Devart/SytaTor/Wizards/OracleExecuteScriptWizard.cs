/*
 * Sets up the execute-script wizard for Oracle. The constructor sets the provider id and database
 * caption. CreatePage adds the Oracle schema warning to the page with id PageExecuteScriptFile,
 * and returns all other pages unchanged.
 */
using Devart.Shell.Wizards;
using Devart.SytaTor.Oracle;
using Devart.SytaTor.SchemaTools;

namespace Devart.SytaTor.Wizards
{
	public class OracleExecuteScriptWizard : ExecuteScriptWizard
	{
		protected override string FilePageDescription => OracleSR.ExecuteScriptFilePage_Description;

		public OracleExecuteScriptWizard()
		{
			base.Provider = Constants.OracleProviderId;
			base.DatabaseCaption = OracleSR.ExecuteScriptWizard_DatabaseCaption;
		}

		protected override WizardPage CreatePage()
		{
			WizardPage wizardPage = base.CreatePage();
			if (wizardPage.Id == "PageExecuteScriptFile")
			{
				((ExecuteScriptConnectionPage)(object)wizardPage).WarningText = OracleSR.WarningExecuteToSchema;
			}
			return wizardPage;
		}
	}
}

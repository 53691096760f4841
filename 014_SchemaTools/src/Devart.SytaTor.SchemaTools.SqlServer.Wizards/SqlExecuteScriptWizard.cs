using App.SqlServer.Export;
using Devart.Shell.Wizards;

namespace Devart.SytaTor.SchemaTools.SqlServer.Wizards
{
  public class SqlExecuteScriptWizard : ExecuteScriptWizard
  {
    public SqlExecuteScriptWizard()
    {
      Provider = Constants.SqlProviderId;
    }

    protected override WizardPage CreatePage()
    {
      return new ExecuteScriptConnectionPage(this) { Id = "PageExecuteScriptFile" };
    }
  }
}

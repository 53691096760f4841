using System;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.Wizards;
using Devart.SytaTor.SchemaTools;

namespace Devart.SytaTor.Wizards
{
  public class ExecuteScriptConnectionPage : WizardPage
  {
    private readonly TextBox connection = new TextBox { Name = "edConnection", Dock = DockStyle.Top };
    private readonly TextBox database = new TextBox { Name = "edDatabase", Dock = DockStyle.Top };
    private readonly TextBox fileName = new TextBox { Name = "edFileName", Dock = DockStyle.Top };
    private readonly Label warning = new Label { Name = "lbWarning", Dock = DockStyle.Top, AutoSize = true };
    private readonly Label description = new Label { Name = "lbDescription", Dock = DockStyle.Top };

    public ExecuteScriptConnectionPage(IWizard wizard)
      : base(wizard)
    {
      ExecuteScriptWizard executeWizard = (ExecuteScriptWizard)wizard;
      Controls.AddRange(new Control[] { warning, fileName, description, database, new Label { Text = executeWizard.DatabaseCaption, Dock = DockStyle.Top }, connection });
      connection.TextChanged += (s, e) =>
      {
        executeWizard.ConnectionName = connection.Text.Trim();
        UpdateButtons();
      };
      database.TextChanged += (s, e) => executeWizard.DatabaseName = database.Text.Trim();
      fileName.TextChanged += (s, e) =>
      {
        executeWizard.FileName = fileName.Text.Trim();
        UpdateButtons();
      };
    }

    public string WarningText
    {
      get { return warning.Text; }
      set { warning.Text = value; }
    }

    protected override void LoadStateInternal(bool state)
    {
      description.Text = Description;
    }

    protected override bool CanContinue
    {
      get { return connection.Text.Trim().Length > 0 && fileName.Text.Trim().Length > 0; }
    }
  }
}

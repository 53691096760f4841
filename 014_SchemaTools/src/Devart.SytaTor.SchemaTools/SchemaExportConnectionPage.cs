using System.Linq;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.Wizards;

namespace Devart.SytaTor.SchemaTools
{
  public class SchemaExportConnectionPage : WizardPage
  {
    private readonly ComboBox connection = new ComboBox { Name = "cbConnection", Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
    private readonly TextBox database = new TextBox { Name = "edDatabase", Dock = DockStyle.Top };
    private readonly TextBox fileName = new TextBox { Name = "edFileName", Dock = DockStyle.Top };
    private readonly Label description = new Label { Name = "lbDescription", Dock = DockStyle.Top };

    public SchemaExportConnectionPage(IWizard wizard)
      : base(wizard)
    {
      SchemaExportWizard exportWizard = (SchemaExportWizard)wizard;
      Controls.AddRange(new Control[] { fileName, database, connection, description });
      connection.SelectedIndexChanged += (s, e) =>
      {
        exportWizard.SelectConnection((IDataConnection)connection.SelectedItem);
        UpdateButtons();
      };
      database.TextChanged += (s, e) =>
      {
        exportWizard.DatabaseName = database.Text.Trim();
        UpdateButtons();
      };
      fileName.TextChanged += (s, e) =>
      {
        exportWizard.FullFileName = fileName.Text.Trim();
        UpdateButtons();
      };
    }

    protected override void LoadStateInternal(bool state)
    {
      SchemaExportWizard exportWizard = (SchemaExportWizard)Wizard;
      description.Text = Description;
      if (connection.Items.Count == 0)
      {
        IDataConnection current = exportWizard.ConnectionSupport?.DataConnection;
        connection.Items.AddRange(DataConnectionUtils.GetConnections(exportWizard.Provider).ToArray());
        connection.SelectedItem = current;
        database.Text = exportWizard.DatabaseName;
      }
    }

    protected override bool CanContinue
    {
      get { return ((SchemaExportWizard)Wizard).ConnectionSupport != null && database.Text.Trim().Length > 0 && fileName.Text.Trim().Length > 0; }
    }
  }
}

using System;
using System.Linq;
using System.Windows.Forms;

namespace Devart.Shell.Studio
{
  public class ConnectionDialog : Form
  {
    private readonly StudioConnection connection;
    private readonly TextBox nameEdit = new TextBox { Name = "nameEdit", Dock = DockStyle.Top };
    private readonly ComboBox providerList = new ComboBox { Name = "providerList", Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
    private readonly TextBox connectionStringEdit = new TextBox { Name = "connectionStringEdit", Dock = DockStyle.Top };
    private readonly Button okButton = new Button { Name = "okButton", Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right };

    public ConnectionDialog(StudioConnection connection)
    {
      this.connection = connection;
      Text = "Connection";
      Width = 480;
      Height = 220;
      StartPosition = FormStartPosition.CenterParent;
      providerList.Items.AddRange(StudioConnection.Providers.Keys.Cast<object>().ToArray());
      providerList.SelectedItem = StudioConnection.Providers.FirstOrDefault(p => p.Value == connection.Provider).Key;
      if (providerList.SelectedIndex < 0 && providerList.Items.Count > 0)
        providerList.SelectedIndex = 0;
      nameEdit.Text = connection.Name;
      connectionStringEdit.Text = connection.ConnectionString;
      Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 30 };
      buttons.Controls.Add(okButton);
      buttons.Controls.Add(new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right });
      Controls.Add(connectionStringEdit);
      Controls.Add(new Label { Text = "Connection string:", Dock = DockStyle.Top, AutoSize = true });
      Controls.Add(providerList);
      Controls.Add(new Label { Text = "Provider:", Dock = DockStyle.Top, AutoSize = true });
      Controls.Add(nameEdit);
      Controls.Add(new Label { Text = "Name:", Dock = DockStyle.Top, AutoSize = true });
      Controls.Add(buttons);
      AcceptButton = okButton;
      EventHandler update = (s, e) => okButton.Enabled = nameEdit.Text.Trim().Length > 0 && providerList.SelectedItem != null && connectionStringEdit.Text.Trim().Length > 0;
      nameEdit.TextChanged += update;
      connectionStringEdit.TextChanged += update;
      update(null, EventArgs.Empty);
    }

    protected override void OnFormClosing(FormClosingEventArgs e)
    {
      if (DialogResult == DialogResult.OK)
      {
        connection.Name = nameEdit.Text.Trim();
        connection.Provider = StudioConnection.Providers[(string)providerList.SelectedItem];
        connection.ConnectionString = connectionStringEdit.Text.Trim();
      }
      base.OnFormClosing(e);
    }
  }
}

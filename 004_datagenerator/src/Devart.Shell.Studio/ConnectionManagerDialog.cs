using System.Windows.Forms;
using Devart.SytaTor;

namespace Devart.Shell.Studio
{
  public class ConnectionManagerDialog : Form
  {
    private readonly ListBox connectionList = new ListBox { Name = "connectionList", Dock = DockStyle.Fill };

    public ConnectionManagerDialog()
    {
      Text = "Connection Manager";
      Width = 480;
      Height = 320;
      StartPosition = FormStartPosition.CenterParent;
      FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Right, Width = 100, FlowDirection = FlowDirection.TopDown };
      buttons.Controls.Add(CreateButton("newButton", "&New...", () => Edit(new StudioConnection())));
      buttons.Controls.Add(CreateButton("editButton", "&Edit...", () => Edit(connectionList.SelectedItem as StudioConnection)));
      buttons.Controls.Add(CreateButton("deleteButton", "&Delete", Delete));
      buttons.Controls.Add(new Button { Name = "closeButton", Text = "Close", DialogResult = DialogResult.Cancel });
      Controls.Add(connectionList);
      Controls.Add(buttons);
      RefreshList();
    }

    private static Button CreateButton(string name, string text, System.Action click)
    {
      Button button = new Button { Name = name, Text = text };
      button.Click += (s, e) => click();
      return button;
    }

    private void RefreshList()
    {
      connectionList.Items.Clear();
      foreach (IDataConnection connection in DataConnectionUtils.Connections)
        connectionList.Items.Add(connection);
    }

    private void Edit(StudioConnection connection)
    {
      if (connection != null && StudioCommands.EditConnection(connection, this))
        RefreshList();
    }

    private void Delete()
    {
      StudioConnection connection = connectionList.SelectedItem as StudioConnection;
      if (connection == null)
        return;
      ((DataConnectionService)ServiceManager.GetService<IDataConnectionService>()).RemoveConnection(connection);
      StudioCommands.SaveConnections();
      RefreshList();
    }
  }
}

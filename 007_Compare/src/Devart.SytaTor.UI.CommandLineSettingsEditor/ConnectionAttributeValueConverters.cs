using System.Linq;
using System.Windows.Forms;
using Devart.SytaTor.UI.CommandLineSettingsEditor.Interfaces;

namespace Devart.SytaTor.UI.CommandLineSettingsEditor
{
  public class ConnectionAttributeDialogValueConverter : IAttributeDialogValueConverter
  {
    public object GetValueFromModel(CmdEditorBuilderModel model)
    {
      IDataConnectionSupport connection = ((ConnectableCommandLineParameters)model.Parameters).Connection;
      return connection != null ? connection.ConnectionString : null;
    }

    public void SetValueToModel(CmdEditorBuilderModel model, object value)
    {
      ((ConnectableCommandLineParameters)model.Parameters).Connection = value as IDataConnectionSupport;
    }

    public bool GetDialogValue(out object newValue, CmdEditorBuilderModel model)
    {
      ConnectableCommandLineParameters parameters = (ConnectableCommandLineParameters)model.Parameters;
      newValue = parameters.Connection;
      using (Form form = new Form { Text = "Connection", Width = 400, Height = 300, StartPosition = FormStartPosition.CenterParent })
      {
        ListBox list = new ListBox { Dock = DockStyle.Fill };
        list.Items.AddRange(DataConnectionUtils.Connections.Where(c => parameters.Connection == null || c.Provider == parameters.Connection.Provider).Cast<object>().ToArray());
        Button ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
        form.Controls.Add(list);
        form.Controls.Add(ok);
        form.AcceptButton = ok;
        IDataConnection selected = form.ShowDialog() == DialogResult.OK ? list.SelectedItem as IDataConnection : null;
        if (selected == null)
          return false;
        newValue = selected.ConnectionSupport;
        return true;
      }
    }
  }

  public class DatabaseAttributeValueConverter : IAttributeValueConverter
  {
    public object GetValueFromModel(CmdEditorBuilderModel model)
    {
      return ((ConnectableCommandLineParameters)model.Parameters).DatabaseName;
    }

    public void SetValueToModel(CmdEditorBuilderModel model, object value)
    {
      ((ConnectableCommandLineParameters)model.Parameters).DatabaseName = value as string;
    }
  }

  public class PasswordAttributeValueConverter : IAttributeValueConverter
  {
    public object GetValueFromModel(CmdEditorBuilderModel model)
    {
      return ((ConnectableCommandLineParameters)model.Parameters).Password;
    }

    public void SetValueToModel(CmdEditorBuilderModel model, object value)
    {
      ((ConnectableCommandLineParameters)model.Parameters).Password = value as string;
    }
  }
}

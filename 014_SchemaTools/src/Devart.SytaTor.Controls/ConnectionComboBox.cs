using System;
using System.Linq;
using Devart.Shell;

namespace Devart.SytaTor.Controls
{
  public class ConnectionComboBox : ObjectComboBox
  {
    public ConnectionComboBox()
    {
      Properties = new ConnectionComboBoxProperties();
    }

    public event EventHandler<EventArgs<bool>> ManagerShow;

    public new ConnectionComboBoxProperties Properties { get; private set; }

    public Guid Provider { get; set; }

    public void InitializeConnections()
    {
      if (Initialized && !ForceRefresh)
        return;
      SetObjects(ObjectsGetter != null ? ObjectsGetter() : Enumerable.Empty<string>());
      Properties.Initialized = true;
    }

    public void SetValue(IDataConnectionSupport connectionSupport)
    {
      Text = connectionSupport.ConnectionString;
    }

    protected void OnManagerShow(bool shown)
    {
      ManagerShow?.Invoke(this, new EventArgs<bool>(shown));
    }
  }

  public class ConnectionComboBoxProperties
  {
    public bool Initialized { get; set; }
  }
}

using System;
using System.Collections;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.Controls;
using Devart.SytaTor.Compare;
using DevExpress.XtraEditors;

namespace Devart.SytaTor.Controls
{
  public class DestinationDatabaseControl : ScalableControl, IDestination
  {
    private readonly DestinationControl connectionControl;
    private readonly ComboBoxWithActiveItem cbDatabase;
    private IDataConnectionSupport connectionSupport;

    public event EventHandler<PropertyChangedEventArgs<DestinationProperty>> BindablePropertyChanged;

    public event EventHandler<NodeEventArgs> ConnectionPropertyChanged;

    public DestinationDatabaseControl()
    {
      cbDatabase = new ComboBoxWithActiveItem { Name = "cbDatabase", Dock = DockStyle.Top, CanBeEmpty = false };
      cbDatabase.ObjectsGetter = refresh => connectionSupport == null || DestinationPresenter == null ? new string[0] : (ICollection)DestinationPresenter.GetDatabases(connectionSupport);
      cbDatabase.EditValueChanged += (s, e) => OnPropertyChanged(DestinationProperty.Database);
      connectionControl = new DestinationControl { Name = "connectionControl", Dock = DockStyle.Top, AutoHeight = true };
      connectionControl.PropertyChanged += connectionControl_PropertyChanged;
      connectionControl.InitializeConnections();
      Controls.Add(cbDatabase);
      Controls.Add(new LabelControl { Text = CompareRes.DestinationDatabaseControl_lbDatabase_Text, Dock = DockStyle.Top });
      Controls.Add(connectionControl);
    }

    public IDatabaseDestinationPresenter DestinationPresenter { get; set; }

    public bool AllowChangeDatabase
    {
      get { return cbDatabase.Enabled; }
      set { cbDatabase.Enabled = value; }
    }

    public bool AllowEditConnections
    {
      get { return connectionControl.ShowConnectionButtons; }
      set { connectionControl.ShowConnectionButtons = value; }
    }

    public bool AllowCreateDatabase { get; set; }

    public StorageTypes Type
    {
      get { return StorageTypes.Database; }
    }

    public bool IsValid
    {
      get { return connectionSupport != null && !string.IsNullOrEmpty(Database); }
    }

    public bool CanCopy
    {
      get { return true; }
    }

    public bool IsBusy
    {
      get { return false; }
    }

    private string Database
    {
      get { return cbDatabase.EditValue as string; }
    }

    public bool IsPropertySupported(DestinationProperty property)
    {
      return property == DestinationProperty.Connection || property == DestinationProperty.ConnectionSupport
        || property == DestinationProperty.Database || property == DestinationProperty.SchemaName || property == DestinationProperty.Schema;
    }

    public object GetProperty(DestinationProperty property)
    {
      switch (property)
      {
        case DestinationProperty.Connection:
        case DestinationProperty.ConnectionSupport:
          return connectionSupport;
        case DestinationProperty.Database:
        case DestinationProperty.SchemaName:
        case DestinationProperty.Schema:
          return Database;
        default:
          throw new NotSupportedException();
      }
    }

    public void SetProperty(DestinationProperty property, object value)
    {
      switch (property)
      {
        case DestinationProperty.Connection:
        case DestinationProperty.ConnectionSupport:
          IDataConnectionSupport support = value as IDataConnectionSupport ?? (value as IDataConnection)?.ConnectionSupport;
          if (support != null && support.DataConnection != null)
            connectionControl.SetProperty(DestinationProperty.Connection, support.DataConnection);
          SetConnection(support);
          break;
        case DestinationProperty.Database:
        case DestinationProperty.SchemaName:
        case DestinationProperty.Schema:
          cbDatabase.SetValue(value);
          break;
        default:
          throw new NotSupportedException();
      }
    }

    public void UpdateProperty(DestinationProperty property)
    {
    }

    public bool NeedChangeProvider(IMetadataProvider provider)
    {
      return provider == null || provider.Type != StorageTypes.Database || provider.ConnectionSupport != connectionSupport || provider.SchemaName != Database;
    }

    public bool Equals(IDestination target)
    {
      return target.Type == StorageTypes.Database && target.GetProperty(DestinationProperty.Connection) == connectionSupport
        && Database == target.GetProperty(DestinationProperty.Database) as string;
    }

    public void CopyFrom(IDestination source)
    {
      SetProperty(DestinationProperty.Connection, source.GetProperty(DestinationProperty.Connection));
      SetProperty(DestinationProperty.Database, source.GetProperty(DestinationProperty.Database));
    }

    private void SetConnection(IDataConnectionSupport support)
    {
      if (connectionSupport == support)
        return;
      connectionSupport = support;
      cbDatabase.Initialized = false;
      cbDatabase.Items.Clear();
      cbDatabase.LoadItems();
      OnPropertyChanged(DestinationProperty.Connection);
    }

    private void connectionControl_PropertyChanged(object sender, PropertyChangedEventArgs<DestinationProperty> e)
    {
      SetConnection((connectionControl.GetProperty(DestinationProperty.Connection) as IDataConnection)?.ConnectionSupport);
    }

    private void OnPropertyChanged(DestinationProperty property)
    {
      BindablePropertyChanged?.Invoke(this, new PropertyChangedEventArgs<DestinationProperty>(property));
    }
  }
}

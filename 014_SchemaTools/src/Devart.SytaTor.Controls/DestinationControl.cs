using System;
using System.Linq;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.Controls;

namespace Devart.SytaTor.Controls
{
  public enum DestinationProperty
  {
    Connection,
    ServerVersion,
    RevisionId,
    Collation,
    RepositoryInfo,
    DetectedRepositoryInfo,
    Folder,
    Database,
    FileInVersionControlPath,
    DevartProject,
    ConnectionReadOnly,
    ServerCollation,
    Project,
    ConnectionSupport,
    UseVirtualDatabase,
    UseScriptatorFolderOptions,
    ShowBrowseButtons,
    SchemaName,
    RemoveEmptyFolders,
    IsVisible,
    FilePath,
    AllowFolderSelection,
    UseTableDataAsText,
    UseAnotherProperties,
    TableDataUsage,
    SupportsVirtualDatabse,
    Schema,
    Revision,
    Repository,
    Name,
    MetadataProvider,
    IsValid,
    HelpButtonVisible,
    DestinationExpandVisible,
    DefaultTableDataUsage,
    CompatibilityMode,
    VirtualDatabaseText,
    Type,
    SourcePath,
    SnapshotPath,
    ScriptsFolderPath,
    Path,
    LockChangeStorageTypeButtons,
    IsConnected,
    FolderPath,
    FileInVersionControl,
    Destination,
    DataConnection,
    CheckBoxText
  }

  public class DestinationControl : ScalableControl
  {
    private readonly ComboBox connectionList;

    public DestinationControl()
    {
      connectionList = new ComboBox { Name = "connectionList", Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
      connectionList.SelectedIndexChanged += (s, e) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs<DestinationProperty>(DestinationProperty.Connection));
      Controls.Add(connectionList);
      Controls.Add(new Label { Text = "Connection:", Dock = DockStyle.Top, AutoSize = true });
    }

    public event EventHandler<PropertyChangedEventArgs<DestinationProperty>> PropertyChanged;

    public bool AutoHeight
    {
      get { return AutoSize; }
      set { AutoSize = value; }
    }

    public bool ShowConnectionButtons { get; set; }

    public bool ShowServerVersion { get; set; }

    public bool IsValid
    {
      get { return connectionList.SelectedItem != null; }
    }

    public void InitializeConnections()
    {
      object selected = connectionList.SelectedItem;
      connectionList.Items.Clear();
      connectionList.Items.AddRange(DataConnectionUtils.Connections.Cast<object>().ToArray());
      connectionList.SelectedItem = selected;
    }

    public object GetProperty(DestinationProperty property)
    {
      return connectionList.SelectedItem;
    }

    public void SetProperty(DestinationProperty property, object value)
    {
      if (!connectionList.Items.Contains(value))
        connectionList.Items.Add(value);
      connectionList.SelectedItem = value;
    }
  }
}

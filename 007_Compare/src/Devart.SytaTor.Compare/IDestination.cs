using System;
using Devart.Shell;

namespace Devart.SytaTor.Compare
{
  public enum DestinationProperty
  {
    AllowFolderSelection,
    CheckBoxText,
    Collation,
    CompatibilityMode,
    Connection,
    ConnectionReadOnly,
    ConnectionSupport,
    DataConnection,
    Database,
    DefaultTableDataUsage,
    Destination,
    DestinationExpandVisible,
    DetectedRepositoryInfo,
    DevartProject,
    FileInVersionControl,
    FileInVersionControlPath,
    FilePath,
    Folder,
    FolderPath,
    HelpButtonVisible,
    IsConnected,
    IsValid,
    IsVisible,
    LockChangeStorageTypeButtons,
    MetadataProvider,
    Name,
    Path,
    Project,
    RemoveEmptyFolders,
    Repository,
    RepositoryInfo,
    Revision,
    RevisionId,
    Schema,
    SchemaName,
    ScriptsFolderPath,
    ServerCollation,
    ServerVersion,
    ShowBrowseButtons,
    SnapshotPath,
    SourcePath,
    SupportsVirtualDatabse,
    TableDataUsage,
    Type,
    UseAnotherProperties,
    UseScriptatorFolderOptions,
    UseTableDataAsText,
    UseVirtualDatabase,
    VirtualDatabaseText
  }

  public interface IBindablePropertyProvider<T>
  {
    event EventHandler<PropertyChangedEventArgs<T>> BindablePropertyChanged;

    bool IsPropertySupported(T property);

    object GetProperty(T property);

    void SetProperty(T property, object value);
  }

  public interface IDestination : IBindablePropertyProvider<DestinationProperty>
  {
    StorageTypes Type { get; }

    bool IsBusy { get; }

    bool IsValid { get; }

    bool CanCopy { get; }

    void UpdateProperty(DestinationProperty property);

    bool NeedChangeProvider(IMetadataProvider provider);

    void CopyFrom(IDestination source);

    bool Equals(IDestination target);
  }
}

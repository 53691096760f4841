using Devart.SytaTor.Snapshot;

namespace Devart.SytaTor.Compare
{
  public class SnapshotMetadataProvider : IMetadataProvider
  {
    public SnapshotMetadataProvider(ISnapshotInfo snapshotInfo, string schemaName)
    {
      SnapshotInfo = snapshotInfo;
      SchemaName = schemaName;
    }

    public ISnapshotInfo SnapshotInfo { get; private set; }

    public StorageTypes Type
    {
      get { return StorageTypes.Snapshot; }
    }

    public string SchemaName { get; private set; }

    public IDataConnectionSupport ConnectionSupport
    {
      get { return null; }
    }

    public bool IsOpen
    {
      get { return SnapshotInfo != null; }
    }
  }
}

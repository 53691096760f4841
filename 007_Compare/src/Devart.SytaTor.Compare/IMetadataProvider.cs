namespace Devart.SytaTor.Compare
{
  public interface IMetadataProvider
  {
    StorageTypes Type { get; }

    string SchemaName { get; }

    IDataConnectionSupport ConnectionSupport { get; }

    bool IsOpen { get; }
  }
}

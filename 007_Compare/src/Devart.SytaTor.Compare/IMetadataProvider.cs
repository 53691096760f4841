namespace Devart.SytaTor.Compare
{
  public interface IMetadataProvider
  {
    StorageTypes Type { get; }

    string SchemaName { get; set; }

    IDataConnectionSupport ConnectionSupport { get; }

    bool IsOpen { get; }

    bool IsValid { get; }

    void Open();
  }
}

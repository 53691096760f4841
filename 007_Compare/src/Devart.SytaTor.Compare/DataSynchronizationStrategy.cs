namespace Devart.SytaTor.Compare
{
  public abstract class DataSynchronizationStrategy
  {
    public IMetadataProvider SourceProvider { get; set; }

    public IMetadataProvider TargetProvider { get; set; }

    public string SourceSchema { get; set; }

    public string TargetSchema { get; set; }

    public bool SourceToTargetDirection { get; set; }

    public abstract void Synchronize(DataSynchronization synchronization);
  }
}

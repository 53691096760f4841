namespace Devart.SytaTor.Compare
{
  public interface IStorageComparison : IStorageRoutine
  {
    IMetadataProvider SourceProvider { get; set; }

    IMetadataProvider TargetProvider { get; set; }

    bool SourceToTargetDirection { get; set; }

    bool IsRunning { get; }

    void Cancel();
  }
}

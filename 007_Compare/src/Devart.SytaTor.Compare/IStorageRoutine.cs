namespace Devart.SytaTor.Compare
{
  public interface IStorageRoutine
  {
    IMetadataProvider SourceProvider { get; }

    IMetadataProvider TargetProvider { get; }
  }
}

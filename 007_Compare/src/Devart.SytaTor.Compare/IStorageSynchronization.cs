using Devart.Shell;

namespace Devart.SytaTor.Compare
{
  public interface IStorageSynchronization
  {
    IMetadataProvider SourceProvider { get; }

    IMetadataProvider TargetProvider { get; }

    bool SourceToTargetDirection { get; }

    IOptionGroup Options { get; }
  }
}

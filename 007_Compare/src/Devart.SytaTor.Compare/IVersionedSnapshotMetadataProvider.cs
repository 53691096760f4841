using Devart.SytaTor.VersionControl;

namespace Devart.SytaTor.Compare
{
  public interface IVersionedSnapshotMetadataProvider : IMetadataProvider
  {
    IRepositoryInfo RepositoryInfo { get; }

    string RevisionId { get; }

    string FileInVersionControlPath { get; }
  }
}

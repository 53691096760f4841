using Devart.SytaTor.VersionControl;

namespace Devart.SytaTor.Compare
{
  public interface ISourceControlMetadataProvider : IMetadataProvider
  {
    IRepositoryInfo RepositoryInfo { get; set; }

    string RevisionId { get; set; }
  }
}

using Devart.SytaTor.VersionControl;

namespace Devart.SytaTor.Compare
{
  public class SourceControlMetadataProviderInfo
  {
    public IRepositoryInfo RepositoryInfo { get; set; }

    public string RevisionId { get; set; }
  }
}

using System;
using Devart.SytaTor.VersionControl;

namespace Devart.SytaTor.Compare
{
  public class SourceControlMetadataProvider : ISourceControlMetadataProvider
  {
    public StorageTypes Type
    {
      get { return StorageTypes.SourceControl; }
    }

    public string SchemaName { get; set; }

    public bool IsOpen
    {
      get { return RepositoryInfo != null; }
    }

    public IDataConnectionSupport ConnectionSupport
    {
      get { return null; }
    }

    public bool IsValid
    {
      get { return RepositoryInfo != null; }
    }

    public void Open()
    {
      Load();
    }

    public IRepositoryInfo RepositoryInfo { get; set; }

    public string RevisionId { get; set; }

    public string ServerVersion { get; set; }

    public string Collation { get; set; }

    public void Load()
    {
      if (RepositoryInfo != null)
        throw new NotSupportedException(VersionControlSR.SpecifiedVersionControlSystemIsNotSupported);
    }
  }
}

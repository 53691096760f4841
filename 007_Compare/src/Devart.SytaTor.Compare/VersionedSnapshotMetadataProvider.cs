using System.IO;
using Devart.SytaTor.VersionControl;

namespace Devart.SytaTor.Compare
{
  public class VersionedSnapshotMetadataProvider : IVersionedSnapshotMetadataProvider
  {
    public StorageTypes Type
    {
      get { return StorageTypes.VersionedSnapshot; }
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
      get { return CheckValid(RepositoryInfo, FileInVersionControlPath); }
    }

    public void Open()
    {
    }

    public IRepositoryInfo RepositoryInfo { get; set; }

    public string RevisionId { get; set; }

    public string FileInVersionControlPath { get; set; }

    public string LocalFolderPath { get; set; }

    public static string GetPathToLocalSnapshot(string localFolderPath, string fileInVersionControlPath)
    {
      if (string.IsNullOrEmpty(localFolderPath) || string.IsNullOrEmpty(fileInVersionControlPath))
        return null;
      return Path.Combine(localFolderPath, Path.GetFileName(fileInVersionControlPath));
    }

    public static bool CheckValid(IRepositoryInfo repositoryInfo, string fileInVersionControlPath)
    {
      return repositoryInfo != null && !string.IsNullOrEmpty(fileInVersionControlPath);
    }
  }
}

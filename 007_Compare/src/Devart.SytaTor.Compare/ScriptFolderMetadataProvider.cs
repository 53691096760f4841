using System.IO;

namespace Devart.SytaTor.Compare
{
  public class ScriptFolderMetadataProvider : IScriptFolderMetadataProvider
  {
    public StorageTypes Type
    {
      get { return StorageTypes.ScriptsFolder; }
    }

    public string FolderPath { get; set; }

    public string ServerVersion { get; set; }

    public string Collation { get; set; }

    public string SchemaName { get; set; }

    public bool IsValid
    {
      get { return !string.IsNullOrEmpty(FolderPath); }
    }

    public void Open()
    {
      Load();
    }

    public bool IsOpen
    {
      get { return !string.IsNullOrEmpty(FolderPath) && System.IO.Directory.Exists(FolderPath); }
    }

    public IDataConnectionSupport ConnectionSupport
    {
      get { return null; }
    }

    public void Load()
    {
      if (!Directory.Exists(FolderPath))
        throw new DirectoryNotFoundException(FolderPath);
      SchemaName = Path.GetFileName(FolderPath.TrimEnd(Path.DirectorySeparatorChar));
    }
  }
}

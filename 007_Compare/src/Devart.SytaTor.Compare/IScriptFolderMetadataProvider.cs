namespace Devart.SytaTor.Compare
{
  public interface IScriptFolderMetadataProvider : IMetadataProvider
  {
    string FolderPath { get; set; }
  }
}

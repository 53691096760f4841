namespace Devart.SytaTor.Compare
{
  public class ScriptsFolderTypeStructure
  {
    public bool Include { get; set; }

    public bool IncludeSubfolder { get; set; }

    public string SubfolderName { get; set; }

    public string FileName { get; set; }

    public string FileExtension { get; set; }
  }
}

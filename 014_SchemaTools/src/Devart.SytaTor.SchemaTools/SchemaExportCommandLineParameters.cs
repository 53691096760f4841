namespace Devart.SytaTor.SchemaTools
{
  public class SchemaExportCommandLineParameters : ConnectableCommandLineParameters
  {
    public string OutputFile { get; set; }

    public string ProjectFile { get; set; }
  }
}

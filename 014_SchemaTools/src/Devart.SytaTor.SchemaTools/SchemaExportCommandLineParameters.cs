namespace Devart.SytaTor.SchemaTools
{
  public class SchemaExportCommandLineParameters : ConnectableCommandLineParameters
  {
    public string OutputFile { get; set; }

    public string ProjectFile { get; set; }

    public System.Guid ProviderId { get; set; }

    public System.Windows.Forms.IWin32Window Parent { get; set; }
  }
}

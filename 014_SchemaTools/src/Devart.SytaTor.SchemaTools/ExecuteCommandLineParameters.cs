using System.Text;

namespace Devart.SytaTor.SchemaTools
{
  public class ExecuteCommandLineParameters : ConnectableCommandLineParameters
  {
    public string InputFile { get; set; }

    public Encoding Encoding { get; set; }

    public string ZipPassword { get; set; }

    public ErrorHandlingMode ErrorHandlingMode { get; set; }
  }
}

using Devart.Shell;

namespace Devart.SytaTor.SchemaTools
{
  public class SchemaImportCommandLineGenerator : ExecuteCommandLineGenerator
  {
    public SchemaImportCommandLineGenerator(IIocContainer container, ExecuteCommandLineParameters parameters)
      : base(container, parameters)
    {
    }

    public override string MainArgument
    {
      get { return "schemaimport"; }
    }
  }
}

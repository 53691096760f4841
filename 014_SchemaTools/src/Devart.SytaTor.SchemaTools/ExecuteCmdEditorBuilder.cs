using Devart.Shell;

namespace Devart.SytaTor.SchemaTools
{
  public class ExecuteCmdEditorBuilder : SchemaImportCmdEditorBuilder
  {
    public ExecuteCmdEditorBuilder(IIocContainer container, ExecuteCommandLineParameters parameters)
      : base(container, parameters)
    {
    }

    public override string MainAttributeName
    {
      get { return "execute"; }
    }
  }
}

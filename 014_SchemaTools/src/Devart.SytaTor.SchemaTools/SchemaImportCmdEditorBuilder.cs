using Devart.Shell;

namespace Devart.SytaTor.SchemaTools
{
  public class SchemaImportCmdEditorBuilder
  {
    public SchemaImportCmdEditorBuilder(IIocContainer container, ExecuteCommandLineParameters parameters)
    {
      Model = container.Resolve<SchemaImportCmdEditorModel>(container, parameters);
    }

    public SchemaImportCmdEditorModel Model { get; private set; }

    public virtual string MainAttributeName
    {
      get { return "schemaimport"; }
    }
  }
}

using Devart.Shell;
using Devart.SytaTor.UI.CommandLineSettingsEditor;

namespace Devart.SytaTor.SchemaTools
{
  public class SchemaExportCmdEditorBuilder
  {
    public SchemaExportCmdEditorBuilder(IIocContainer container, SchemaExportCommandLineParameters parameters)
    {
      Container = container;
      InitializeModel(parameters);
    }

    public IIocContainer Container { get; private set; }

    public SchemaExportCmdEditorBuilderModel Model { get; protected set; }

    public virtual string MainAttributeName
    {
      get { return "schemaexport"; }
    }

    protected virtual void InitializeModel(BaseCommandLineParameters parameters)
    {
      Model = new SchemaExportCmdEditorBuilderModel(Container, (SchemaExportCommandLineParameters)parameters);
    }

    public string GetCmdText()
    {
      return Model.GetCmdText();
    }
  }
}

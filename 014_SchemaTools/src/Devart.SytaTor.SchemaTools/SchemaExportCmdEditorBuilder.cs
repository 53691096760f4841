using System.Collections.Generic;
using System.Linq;
using Devart.Shell;
using Devart.SytaTor.UI.CommandLineSettingsEditor;
using Devart.SytaTor.UI.CommadLineSettingsEditor.ViewModels;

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

    protected virtual IList<CmdAttributeViewModel> BuildAttributesViewModel()
    {
      return Model.AttributesToEnabledStatus.Select(a => new CmdAttributeViewModel { AttributeKey = a.Key, AttributeName = GetAttributeName(a.Key), IsEnabled = a.Value }).ToList();
    }

    protected virtual string GetAttributeName(string attributeKey)
    {
      return attributeKey;
    }
  }
}

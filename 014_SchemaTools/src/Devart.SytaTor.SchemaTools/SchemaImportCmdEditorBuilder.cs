using System.Collections.Generic;
using System.Linq;
using Devart.Shell;
using Devart.SytaTor.UI.CommadLineSettingsEditor.ViewModels;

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

using System.Collections.ObjectModel;
using Devart.SytaTor.UI.CommandLineSettingsEditor.ViewModels;

namespace Devart.SytaTor.UI.CommandLineSettingsEditor.Interfaces
{
  public interface IAttributeValueConverter
  {
    object GetValueFromModel(CmdEditorBuilderModel model);

    void SetValueToModel(CmdEditorBuilderModel model, object value);
  }

  public interface IAttributeDialogValueConverter : IAttributeValueConverter
  {
    bool GetDialogValue(out object newValue, CmdEditorBuilderModel model);
  }

  public interface IAttributeEnumerableValueConverter : IAttributeValueConverter
  {
    ObservableCollection<SourceItem> GetEnumerableSource(CmdEditorBuilderModel model);
  }
}

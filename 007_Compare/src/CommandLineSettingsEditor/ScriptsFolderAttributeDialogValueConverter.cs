/*
 * Binds the scripts folder path to the command-line editor. It works on
 * ScriptsFolderCommandLineParameters rather than comparison parameters, and the user picks the
 * path with a folder browser seeded with the current path.
 */
using Devart.SytaTor.UI.CommandLineSettingsEditor;
using Devart.SytaTor.UI.CommandLineSettingsEditor.Interfaces;

namespace Devart.SytaTor.Compare.CommandLineSettingsEditor
{
  /// <summary>
  /// Provides interaction with scripts folder attribute.
  /// </summary>
  internal class ScriptsFolderAttributeDialogValueConverter : IAttributeDialogValueConverter, IAttributeValueConverter
  {
    #region Public members

    public bool GetDialogValue(out object newValue, CmdEditorBuilderModel model)
    {
      // Any other parameter type throws on this cast.
      ScriptsFolderCommandLineParameters commandLineParameters = (ScriptsFolderCommandLineParameters)model.Parameters;
      return CmdSettingsEditorUtils.GetFolderBrowserDialogValue(out newValue, commandLineParameters.Path);
    }

    public object GetValueFromModel(CmdEditorBuilderModel model)
    {
      return ((ScriptsFolderCommandLineParameters)model.Parameters).Path;
    }

    /// <summary>
    /// The as cast turns any non-string value into a null Path.
    /// </summary>
    public void SetValueToModel(CmdEditorBuilderModel model, object value)
    {
      ((ScriptsFolderCommandLineParameters)model.Parameters).Path = value as string;
    }
    #endregion
  }
}

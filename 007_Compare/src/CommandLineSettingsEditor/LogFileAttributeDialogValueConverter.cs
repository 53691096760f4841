/*
 * Binds the log file path in the comparison parameters to the command-line editor. The user picks
 * it through a save-file dialog using the shared log file filter.
 */
using Devart.SytaTor.Compare.ConsoleMode;
using Devart.SytaTor.UI.CommandLineSettingsEditor;
using Devart.SytaTor.UI.CommandLineSettingsEditor.Interfaces;
using Devart.Shell;

namespace Devart.SytaTor.Compare.CommandLineSettingsEditor
{
  /// <summary>
  /// Provides interaction with log file attribute.
  /// </summary>
  public class LogFileAttributeDialogValueConverter : IAttributeDialogValueConverter, IAttributeValueConverter
  {
    #region Public members

    /// <summary>
    /// A save-file dialog is used rather than an open-file dialog, so the user can name a log file
    /// that does not exist yet. The current LogFile seeds the dialog.
    /// </summary>
    public bool GetDialogValue(out object newValue, CmdEditorBuilderModel model)
    {
      CompareCommandLineParameters commandLineParameters = (CompareCommandLineParameters)model.Parameters;

      return CmdSettingsEditorUtils.GetSaveFileDialogValue(out newValue, commandLineParameters.LogFile, GlossaryRes.LogFileFilter);
    }

    public object GetValueFromModel(CmdEditorBuilderModel model)
    {
      return ((CompareCommandLineParameters)model.Parameters).LogFile;
    }

    /// <summary>
    /// The as cast turns any non-string value into a null LogFile.
    /// </summary>
    public void SetValueToModel(CmdEditorBuilderModel model, object value)
    {
      ((CompareCommandLineParameters)model.Parameters).LogFile = value as string;
    }
    #endregion
  }
}

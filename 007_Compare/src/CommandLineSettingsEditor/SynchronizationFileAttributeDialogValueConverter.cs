/*
 * Binds the synchronization script path in the comparison parameters to the command-line editor.
 * The user chooses it through a save-file dialog with the SQL file filter.
 */
using Devart.SytaTor.Compare.ConsoleMode;
using Devart.SytaTor.UI.CommandLineSettingsEditor;
using Devart.SytaTor.UI.CommandLineSettingsEditor.Interfaces;
using static Devart.SytaTor.DbStringsRes;

namespace Devart.SytaTor.Compare.CommandLineSettingsEditor
{
  /// <summary>
  /// Provides interaction with synchronization file attribute.
  /// </summary>
  internal class SynchronizationFileAttributeDialogValueConverter : IAttributeDialogValueConverter, IAttributeValueConverter
  {
    #region Public members

    /// <summary>
    /// A save-file dialog lets the user name a script file that does not exist yet. The current
    /// SyncFile seeds the dialog.
    /// </summary>
    public bool GetDialogValue(out object newValue, CmdEditorBuilderModel model)
    {
      CompareCommandLineParameters commandLineParameters = (CompareCommandLineParameters)model.Parameters;

      return CmdSettingsEditorUtils.GetSaveFileDialogValue(out newValue, commandLineParameters.SyncFile, SqlFileFilter);
    }

    public object GetValueFromModel(CmdEditorBuilderModel model)
    {
      // Example: GetCmdText passes this path to AppendExecute when the target is a database
      // provider.
      return ((CompareCommandLineParameters)model.Parameters).SyncFile;
    }

    /// <summary>
    /// The as cast turns any non-string value into a null SyncFile.
    /// </summary>
    public void SetValueToModel(CmdEditorBuilderModel model, object value)
    {
      ((CompareCommandLineParameters)model.Parameters).SyncFile = value as string;
    }
    #endregion
  }
}

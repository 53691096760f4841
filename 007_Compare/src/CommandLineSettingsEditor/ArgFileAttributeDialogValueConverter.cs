/*
 * Binds the argfile attribute of the command-line settings editor to the ArgFile path in the
 * comparison parameters. The user picks the file through an open-file dialog filtered by
 * ArgFileFilter.
 */
using Devart.SytaTor.Compare.ConsoleMode;
using Devart.SytaTor.UI.CommandLineSettingsEditor;
using Devart.SytaTor.UI.CommandLineSettingsEditor.Interfaces;
using static Devart.SytaTor.DbStringsRes;

namespace Devart.SytaTor.Compare.CommandLineSettingsEditor
{
  /// <summary>
  /// Provides interaction with arguments file attribute.
  /// </summary>
  internal class ArgFileAttributeDialogValueConverter : IAttributeDialogValueConverter, IAttributeValueConverter
  {
    #region Public members

    /// <summary>
    /// Casts the model parameters to CompareCommandLineParameters, so any other parameter type
    /// throws. The current ArgFile seeds the dialog, and newValue carries the chosen path back to
    /// the caller.
    /// </summary>
    public bool GetDialogValue(out object newValue, CmdEditorBuilderModel model)
    {
      CompareCommandLineParameters commandLineParameters = (CompareCommandLineParameters)model.Parameters;

      return CmdSettingsEditorUtils.GetOpenFileDialogValue(out newValue, commandLineParameters.ArgFile, ArgFileFilter);
    }

    public object GetValueFromModel(CmdEditorBuilderModel model)
    {
      return ((CompareCommandLineParameters)model.Parameters).ArgFile;
    }

    /// <summary>
    /// The as cast turns any non-string value into a null ArgFile.
    /// </summary>
    public void SetValueToModel(CmdEditorBuilderModel model, object value)
    {
      ((CompareCommandLineParameters)model.Parameters).ArgFile = value as string;
    }
    #endregion
  }
}

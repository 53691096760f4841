/*
 * Binds the object filter file path in the comparison parameters to the command-line editor. The
 * user picks an existing file through an open-file dialog with the scflt filter.
 */
using Devart.SytaTor.Compare.ConsoleMode;
using Devart.SytaTor.UI.CommandLineSettingsEditor;
using Devart.SytaTor.UI.CommandLineSettingsEditor.Interfaces;
using static Devart.SytaTor.CompareSR;

namespace Devart.SytaTor.Compare.CommandLineSettingsEditor
{
  /// <summary>
  /// Provides interaction with object filter attribute.
  /// </summary>
  public class ObjectFilterAttributeDialogValueConverter : IAttributeDialogValueConverter, IAttributeValueConverter
  {
    #region Public members

    /// <summary>
    /// Casts the parameters to CompareCommandLineParameters, so any other type throws. The current
    /// ObjectFilterFile seeds the dialog.
    /// </summary>
    public bool GetDialogValue(out object newValue, CmdEditorBuilderModel model)
    {
      CompareCommandLineParameters commandLineParameters = (CompareCommandLineParameters)model.Parameters;

      return CmdSettingsEditorUtils.GetOpenFileDialogValue(out newValue, commandLineParameters.ObjectFilterFile, ScfltFileFilter);
    }

    public object GetValueFromModel(CmdEditorBuilderModel model)
    {
      return ((CompareCommandLineParameters)model.Parameters).ObjectFilterFile;
    }

    /// <summary>
    /// The as cast turns any non-string value into a null ObjectFilterFile.
    /// </summary>
    public void SetValueToModel(CmdEditorBuilderModel model, object value)
    {
      ((CompareCommandLineParameters)model.Parameters).ObjectFilterFile = value as string;
    }
    #endregion
  }
}

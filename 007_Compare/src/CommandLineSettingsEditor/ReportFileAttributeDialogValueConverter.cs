/*
 * Binds the report file path in the comparison parameters to the command-line editor. The dialog
 * shown depends on the report type in the report options.
 */
using Devart.SytaTor.Compare.ConsoleMode;
using Devart.SytaTor.UI.CommandLineSettingsEditor;
using Devart.SytaTor.UI.CommandLineSettingsEditor.Interfaces;

namespace Devart.SytaTor.Compare.CommandLineSettingsEditor
{
  /// <summary>
  /// Provides interaction with report file attribute.
  /// </summary>
  public class ReportFileAttributeDialogValueConverter : IAttributeDialogValueConverter, IAttributeValueConverter
  {
    #region Public members

    public bool GetDialogValue(out object newValue, CmdEditorBuilderModel model)
    {
      CompareCommandLineParameters commandLineParameters = (CompareCommandLineParameters)model.Parameters;

      // CSV reports take a folder, browsed with no initial path. Every other report type uses a
      // save-file dialog seeded with the current path and a filter built from the report options.
      if (commandLineParameters.ReportOptionGroup.ReportType == ReportType.Csv)
        return CmdSettingsEditorUtils.GetFolderBrowserDialogValue(out newValue, null);
      else
      return CmdSettingsEditorUtils.GetSaveFileDialogValue(out newValue, commandLineParameters.ReportFile,
        ComparisonReportFormatHelper.GetReportFileFilter(commandLineParameters.ReportOptionGroup));
    }

    public object GetValueFromModel(CmdEditorBuilderModel model)
    {
      return ((CompareCommandLineParameters)model.Parameters).ReportFile;
    }

    /// <summary>
    /// The as cast turns any non-string value into a null ReportFile.
    /// </summary>
    public void SetValueToModel(CmdEditorBuilderModel model, object value)
    {
      ((CompareCommandLineParameters)model.Parameters).ReportFile = value as string;
    }
    #endregion
  }
}

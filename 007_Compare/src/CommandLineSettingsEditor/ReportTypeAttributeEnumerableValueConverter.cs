/*
 * Exposes the report format as a drop-down limited to the formats enabled in the report options.
 * Choosing a format also changes the report file's extension to match it.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using Devart.SytaTor.Compare.ConsoleMode;
using Devart.SytaTor.UI.CommandLineSettingsEditor;
using Devart.SytaTor.UI.CommandLineSettingsEditor.Interfaces;
using Devart.SytaTor.UI.CommandLineSettingsEditor.ViewModels;
using static Devart.SytaTor.CompareRes;

namespace Devart.SytaTor.Compare.CommandLineSettingsEditor
{
  /// <summary>
  /// Provides interaction with report type attribute.
  /// </summary>
  public class ReportTypeAttributeEnumerableValueConverter : IAttributeEnumerableValueConverter, IAttributeValueConverter
  {
    #region Public members

    public object GetValueFromModel(CmdEditorBuilderModel model)
    {
      return ((CompareCommandLineParameters)model.Parameters).ReportOptionGroup.ReportType;
    }

    /// <summary>
    /// The report type is set first because the extension helper reads it from the same option
    /// group.
    /// </summary>
    public void SetValueToModel(CmdEditorBuilderModel model, object value)
    {
      CompareCommandLineParameters commandLineParameters = (CompareCommandLineParameters)model.Parameters;
      commandLineParameters.ReportOptionGroup.ReportType = (ReportType)value;
      // Path.ChangeExtension replaces only the extension. Example: report.html becomes report.xls
      // if the helper returns .xls for the new type. A null path stays null.
      commandLineParameters.ReportFile = Path.ChangeExtension(commandLineParameters.ReportFile, ComparisonReportFormatHelper.GetReportFileExtention(commandLineParameters.ReportOptionGroup));
    }

    public ObservableCollection<SourceItem> GetEnumerableSource(CmdEditorBuilderModel model)
    {
      CompareCommandLineParameters commandLineParameters = (CompareCommandLineParameters)model.Parameters;
      // The list is built from EnabledReports, so formats that are turned off never appear.
      return GetReportTypeValues(commandLineParameters.ReportOptionGroup.EnabledReports);
    }

    private ObservableCollection<SourceItem> GetReportTypeValues(ReportType enabledReports)
    {
      ObservableCollection<SourceItem> resultValue = new ObservableCollection<SourceItem>();
      Array enumerationMembers = Enum.GetValues(typeof(ReportType));
      foreach (var value in enumerationMembers)
      {
        // None is skipped so it never appears as a choice.
        if ((ReportType)value == ReportType.None)
          continue;

        // A member is listed only when all of its bits are set in enabledReports. Example: with
        // Html | Csv enabled, Html and Csv are listed and Excel is not.
        if ((enabledReports & (ReportType)value) == (ReportType)value)
          resultValue.Add(new SourceItem() { Key = value, Value = GetReportFormatText((ReportType)value) });
      }

      return resultValue;
    }

    /// <summary>
    /// Maps each format to its caption.
    /// </summary>
    private string GetReportFormatText(ReportType reportFormat)
    {
      switch (reportFormat)
      {
        case ReportType.Excel:
          return ComparisonCommandLineSettingsEditor_ReportType_Excel_Text;
        case ReportType.Html:
          return ComparisonCommandLineSettingsEditor_ReportType_Html_Text;
        case ReportType.Xml:
          return ComparisonCommandLineSettingsEditor_ReportType_Xml_Text;
        case ReportType.XmlForMicrosoftExcel:
          return ComparisonCommandLineSettingsEditor_ReportType_XmlForExcel_Text;
        case ReportType.Csv:
          return ComparisonCommandLineSettingsEditor_ReportType_Csv_Text;
        default:
          // A format without a case here gets a null caption.
          return null;
      }
    }
    #endregion
  }
}

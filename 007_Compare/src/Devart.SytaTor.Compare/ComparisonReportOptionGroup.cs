using System;
using System.IO;
using Microsoft.Win32;

namespace Devart.SytaTor.Compare
{
  [Flags]
  public enum ReportType
  {
    None = 0,
    Html = 1,
    Excel = 2,
    Xml = 4,
    XmlForMicrosoftExcel = 8,
    Csv = 16,
    DataCompare = 32
  }

  public enum ReportIncludeObjects
  {
    All,
    DifferentOnly,
    SelectedForSynchronization,
    FilteredOnly,
    SelectedOnly = SelectedForSynchronization
  }

  public enum GroupMode
  {
    NoGroups,
    ByGroups,
    ByGroupsAllowingModifications
  }

  public class ComparisonReportOptionGroup
  {
    public ComparisonReportOptionGroup()
    {
      ReportType = ReportType.Html;
      EnabledReports = ReportType.Html | ReportType.Excel | ReportType.Xml | ReportType.XmlForMicrosoftExcel | ReportType.Csv;
    }

    public ReportType ReportType { get; set; }

    public ReportType EnabledReports { get; set; }

    public ReportIncludeObjects IncludeObjects { get; set; }

    public bool CanIncludeComparisonSettings { get; set; }

    public bool CanIncludeIdenticalObjects { get; set; }

    public string FilePath { get; set; }

    public GroupMode GroupMode { get; set; }

    public bool ViewReportAfterGeneration { get; set; }

    public void Load(RegistryKey key)
    {
      if (key == null)
        return;
      FilePath = (string)key.GetValue("FilePath", FilePath);
      ViewReportAfterGeneration = bool.Parse((string)key.GetValue("ViewReportAfterGeneration", ViewReportAfterGeneration.ToString()));
    }

    public void Save(RegistryKey key)
    {
      key.SetValue("FilePath", FilePath ?? string.Empty);
      key.SetValue("ViewReportAfterGeneration", ViewReportAfterGeneration.ToString());
    }
  }

  public class ComparisonReportFormatHelper
  {
    public ComparisonReportOptionGroup OptionGroup { get; private set; }

    public void Initialize(ComparisonType comparisonType)
    {
      OptionGroup = new ComparisonReportOptionGroup();
      if (comparisonType != ComparisonType.SchemaComparison)
        OptionGroup.EnabledReports &= ~ReportType.XmlForMicrosoftExcel;
    }

    public static string GetReportFileFilter(ComparisonReportOptionGroup optionGroup)
    {
      string extension = GetReportFileExtention(optionGroup);
      return optionGroup.ReportType + " files (*" + extension + ")|*" + extension;
    }

    public static string GetReportFileExtention(ComparisonReportOptionGroup optionGroup)
    {
      switch (optionGroup.ReportType)
      {
        case ReportType.Excel:
          return ".xlsx";
        case ReportType.Xml:
        case ReportType.XmlForMicrosoftExcel:
          return ".xml";
        case ReportType.Csv:
          return ".csv";
        default:
          return ".html";
      }
    }
  }
}

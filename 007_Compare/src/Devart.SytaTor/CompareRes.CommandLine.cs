namespace Devart.SytaTor
{
  public static partial class CompareRes
  {
    public static string ComparisonCommandLineSettingsEditor_ReportIncludeObjects_All_Text
    {
      get { return "All objects"; }
    }

    public static string ComparisonCommandLineSettingsEditor_ReportIncludeObjects_Diff_Text
    {
      get { return "Different objects only"; }
    }

    public static string ComparisonCommandLineSettingsEditor_ReportIncludeObjects_SelectForSync_Text
    {
      get { return "Objects selected for synchronization"; }
    }

    public static string ComparisonCommandLineSettingsEditor_ReportIncludeObjects_Filtered_Text
    {
      get { return "Filtered objects only"; }
    }

    public static string ComparisonCommandLineSettingsEditor_ReportType_Excel_Text
    {
      get { return "Excel"; }
    }

    public static string ComparisonCommandLineSettingsEditor_ReportType_Html_Text
    {
      get { return "HTML"; }
    }

    public static string ComparisonCommandLineSettingsEditor_ReportType_Xml_Text
    {
      get { return "XML"; }
    }

    public static string ComparisonCommandLineSettingsEditor_ReportType_XmlForExcel_Text
    {
      get { return "XML for Microsoft Excel"; }
    }

    public static string ComparisonCommandLineSettingsEditor_ReportType_Csv_Text
    {
      get { return "CSV"; }
    }

    public static string ScriptsfolderCommandLineSettingsEditor_Connection
    {
      get { return "Connection"; }
    }

    public static string ScriptsfolderCommandLineSettingsEditor_Database
    {
      get { return "Database"; }
    }

    public static string ScriptsfolderCommandLineSettingsEditor_Password
    {
      get { return "Password"; }
    }

    public static string ScriptsfolderCommandLineSettingsEditor_Path
    {
      get { return "Scripts folder"; }
    }

    public static string ScriptsfolderCommandLineSettingsEditor_IncludeData
    {
      get { return "Include table data"; }
    }

    public static string ScriptsfolderCommandLineSettingsEditor_ClearFolder
    {
      get { return "Clear the folder first"; }
    }

    public static string SnapshotCommandLineSettingsEditor_Connection
    {
      get { return "Connection"; }
    }

    public static string SnapshotCommandLineSettingsEditor_Database
    {
      get { return "Database"; }
    }

    public static string SnapshotCommandLineSettingsEditor_Password
    {
      get { return "Password"; }
    }

    public static string SnapshotCommandLineSettingsEditor_File
    {
      get { return "Snapshot file"; }
    }

    public static string SnapshotCommandLineSettingsEditor_Compress
    {
      get { return "Compress"; }
    }

    public static string CompareOptionsEditControl_linkSaveArguments_Text
    {
      get { return "Sa&ve settings to a command line arguments file..."; }
    }

    public static string CompareOptionsEditControl_lbWarningMessage_Text
    {
      get { return "WARNING: Options are available only in Standard edition."; }
    }

    public static string DatabaseComparisonOptionsForm_btOk_Text
    {
      get { return "OK"; }
    }

    public static string DatabaseComparisonOptionsForm_this_Text
    {
      get { return "Options"; }
    }

    public static string DatabaseComparisonOptionsForm_btCancel_Text
    {
      get { return "C&ancel"; }
    }

    public static string NameCannotBeEmpty
    {
      get { return "The name cannot be empty."; }
    }

    public static string NameContainsInvalidCharacters
    {
      get { return "The name contains invalid characters: {0}"; }
    }

    public static string NameContainsInvalidLiterals
    {
      get { return "The name contains invalid literals: {0}"; }
    }

    public static string ScriptsFolderStructureOptionsControl_clExtension_Caption
    {
      get { return "Extension"; }
    }

    public static string ScriptsFolderStructureOptionsControl_clInclude_Caption
    {
      get { return " "; }
    }

    public static string ScriptsFolderStructureOptionsControl_clName_Caption
    {
      get { return "File Name"; }
    }

    public static string ScriptsFolderStructureOptionsControl_clSubfolderInclude_Caption
    {
      get { return " "; }
    }

    public static string ScriptsFolderStructureOptionsControl_clSubfolderName_Caption
    {
      get { return "Subfolder"; }
    }

    public static string ScriptsFolderStructureOptionsControl_clType_Caption
    {
      get { return "Object Type"; }
    }

    public static string ScriptsFolderStructureOptionsControl_lbDescription_Text
    {
      get { return "Specify a structure for scripts folder and a file names templates. This mapping configuration will be used by schema comparison and source control by default.\r\nAvailable literals: <b>$database$</b>, <b>$schema$</b>, <b>$object$</b>, <b>$type$</b>."; }
    }

    public static string ScriptsFolderStructureOptionsForm_btCancel_Text
    {
      get { return "Cancel"; }
    }

    public static string ScriptsFolderStructureOptionsForm_btOk_Text
    {
      get { return "OK"; }
    }

    public static string ScriptsFolderStructureOptionsForm_this_Text
    {
      get { return "Scripts Folder Structure"; }
    }

    public static string ComparisonCommandLineSettingsEditor_ArgumentsFile
    {
      get { return "Arguments file"; }
    }

    public static string ComparisonCommandLineSettingsEditor_ComparisonOptions
    {
      get { return "Comparison options"; }
    }

    public static string ComparisonCommandLineSettingsEditor_ComparisonProject
    {
      get { return "Comparison project"; }
    }

    public static string ComparisonCommandLineSettingsEditor_ErrorCode
    {
      get { return "Return an error code"; }
    }

    public static string ComparisonCommandLineSettingsEditor_Execute
    {
      get { return "Execute the synchronization script"; }
    }

    public static string ComparisonCommandLineSettingsEditor_LogFile
    {
      get { return "Log file"; }
    }

    public static string ComparisonCommandLineSettingsEditor_ObjectsFilter
    {
      get { return "Objects filter"; }
    }

    public static string ComparisonCommandLineSettingsEditor_Report
    {
      get { return "Report"; }
    }

    public static string ComparisonCommandLineSettingsEditor_ReportFormat
    {
      get { return "Report format"; }
    }

    public static string ComparisonCommandLineSettingsEditor_ReportIncludeObjects
    {
      get { return "Include objects"; }
    }

    public static string ComparisonCommandLineSettingsEditor_Source
    {
      get { return "Source"; }
    }

    public static string ComparisonCommandLineSettingsEditor_Synchronization
    {
      get { return "Synchronization"; }
    }

    public static string ComparisonCommandLineSettingsEditor_SynchronizationFile
    {
      get { return "Synchronization file"; }
    }

    public static string ComparisonCommandLineSettingsEditor_SynchronizationOptions
    {
      get { return "Synchronization options"; }
    }

    public static string ComparisonCommandLineSettingsEditor_Target
    {
      get { return "Target"; }
    }
  }
}

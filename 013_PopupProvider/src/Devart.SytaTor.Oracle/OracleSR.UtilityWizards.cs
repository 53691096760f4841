namespace Devart.SytaTor.Oracle
{
  public static partial class OracleSR
  {
    public static string AbortExport
    {
      get { return "Export aborted by the user."; }
    }

    public static string AbortImport
    {
      get { return "Import aborted by the user."; }
    }

    public static string AnimeLoadError
    {
      get { return "Cannot load the animation library {0}."; }
    }

    public static string AnimeSendError
    {
      get { return "Cannot start the animation."; }
    }

    public static string ButtonExport
    {
      get { return "&Export"; }
    }

    public static string ButtonImport
    {
      get { return "&Import"; }
    }

    public static string CheckViewLogExport
    {
      get { return "View the export log"; }
    }

    public static string CheckViewLogImport
    {
      get { return "View the import log"; }
    }

    public static string ClientServerIncompatible
    {
      get { return "The Oracle client is newer than the server; the dump may not be readable by the server. Continue?"; }
    }

    public static string ErrorConfNotExists
    {
      get { return "The folder of the parameter file does not exist."; }
    }

    public static string ErrorDeleteLog
    {
      get { return "Cannot delete the old log file: "; }
    }

    public static string ErrorDirectNotSupported
    {
      get { return "The Export/Import Utility needs an Oracle client: Direct mode connections are not supported."; }
    }

    public static string ErrorDumpNotExists
    {
      get { return "The folder of the dump file does not exist."; }
    }

    public static string ErrorEqualFilesExport
    {
      get { return "The dump file and the parameter file must differ."; }
    }

    public static string ErrorEqualFilesImport
    {
      get { return "The dump file, the parameter file and the index file must differ."; }
    }

    public static string ErrorInvalidImportUsersSpecified
    {
      get { return "Specify the users to import from and to."; }
    }

    public static string ErrorNoObjectsSelected
    {
      get { return "Select at least one object."; }
    }

    public static string ErrorSettingTablespaces
    {
      get { return "Cannot set the tablespaces online and read only: "; }
    }

    public static string ErrorStartExportUtility
    {
      get { return "Cannot start the export utility: "; }
    }

    public static string ErrorStartImportUtility
    {
      get { return "Cannot start the import utility: "; }
    }

    public static string ErrorWriteConfig
    {
      get { return "Cannot write the parameter file: "; }
    }

    public static string ExpFailCompleteLabel
    {
      get { return "The export failed. {0}"; }
    }

    public static string ExpFinishCaption
    {
      get { return "Export complete"; }
    }

    public static string ExpFinishDesc
    {
      get { return "The export utility has finished."; }
    }

    public static string ExpLogText
    {
      get { return "View the export &log"; }
    }

    public static string ExpModeFull
    {
      get { return "Export the whole database."; }
    }

    public static string ExpModeSpace
    {
      get { return "Export the definitions of tablespaces for transport."; }
    }

    public static string ExpModeTable
    {
      get { return "Export the selected tables."; }
    }

    public static string ExpModeUser
    {
      get { return "Export the objects of the selected users."; }
    }

    public static string ExpOptionsCaption
    {
      get { return "Export options"; }
    }

    public static string ExpOptionsDesc
    {
      get { return "Choose what to export."; }
    }

    public static string ExpProcessCaption
    {
      get { return "Exporting"; }
    }

    public static string ExpProcessDesc
    {
      get { return "The export utility is running."; }
    }

    public static string ExpSpacesCaption
    {
      get { return "Tablespaces"; }
    }

    public static string ExpSpacesDesc
    {
      get { return "Select the tablespaces to export."; }
    }

    public static string ExpStartCaption
    {
      get { return "Export mode"; }
    }

    public static string ExpStartDesc
    {
      get { return "Choose what the export utility exports."; }
    }

    public static string ExpSuccessCompleteLabel
    {
      get { return "The export has completed successfully."; }
    }

    public static string ExpTableCaption
    {
      get { return "Tables"; }
    }

    public static string ExpTableDesc
    {
      get { return "Select the tables to export."; }
    }

    public static string ExpUseFileCaption
    {
      get { return "Files"; }
    }

    public static string ExpUseFileDesc
    {
      get { return "Choose the dump file and the parameter file."; }
    }

    public static string ExpUsersCaption
    {
      get { return "Users"; }
    }

    public static string ExpUsersDesc
    {
      get { return "Select the users whose objects to export."; }
    }

    public static string ExpWarningCompleteLabel
    {
      get { return "The export has completed with warnings."; }
    }

    public static string ExportFinished
    {
      get { return "Export finished."; }
    }

    public static string ExportSpacesPage_LeftText
    {
      get { return "Available tablespaces:"; }
    }

    public static string ExportSpacesPage_RightText
    {
      get { return "Tablespaces to export:"; }
    }

    public static string ExportStarted
    {
      get { return "Export started."; }
    }

    public static string ExportTablePage_LeftText
    {
      get { return "Available tables:"; }
    }

    public static string ExportTablePage_RightText
    {
      get { return "Tables to export:"; }
    }

    public static string Exporting
    {
      get { return "the export"; }
    }

    public static string FileDbfFilter
    {
      get { return "Data files (*.dbf)|*.dbf"; }
    }

    public static string FileDbfTitle
    {
      get { return "Select a data file"; }
    }

    public static string FileDumpFilter
    {
      get { return "Dump files (*.dmp)|*.dmp"; }
    }

    public static string FileDumpTitle
    {
      get { return "Select the dump file"; }
    }

    public static string FileIndexFilter
    {
      get { return "Index files (*.sql)|*.sql"; }
    }

    public static string FileIndexTitle
    {
      get { return "Select the index file"; }
    }

    public static string FileParamFilter
    {
      get { return "Parameter files (*.par)|*.par"; }
    }

    public static string FileParamTitle
    {
      get { return "Select the parameter file"; }
    }

    public static string ImpFailCompleteLabel
    {
      get { return "The import failed. {0}"; }
    }

    public static string ImpFinishCaption
    {
      get { return "Import complete"; }
    }

    public static string ImpFinishDesc
    {
      get { return "The import utility has finished."; }
    }

    public static string ImpFullCaption
    {
      get { return "Full import"; }
    }

    public static string ImpFullCurrent
    {
      get { return "Import into the &current user"; }
    }

    public static string ImpFullDesc
    {
      get { return "Choose how to import the whole dump."; }
    }

    public static string ImpLogText
    {
      get { return "View the import &log"; }
    }

    public static string ImpModeFull
    {
      get { return "Import the whole dump."; }
    }

    public static string ImpModeSpace
    {
      get { return "Import transported tablespaces."; }
    }

    public static string ImpModeTable
    {
      get { return "Import the selected tables."; }
    }

    public static string ImpModeUser
    {
      get { return "Import the objects of the selected users."; }
    }

    public static string ImpOptionsCaption
    {
      get { return "Import options"; }
    }

    public static string ImpOptionsDesc
    {
      get { return "Choose what to import."; }
    }

    public static string ImpProcessCaption
    {
      get { return "Importing"; }
    }

    public static string ImpProcessDesc
    {
      get { return "The import utility is running."; }
    }

    public static string ImpSpacesCaption
    {
      get { return "Tablespaces"; }
    }

    public static string ImpSpacesDesc
    {
      get { return "Choose the tablespaces and data files to import."; }
    }

    public static string ImpStartCaption
    {
      get { return "Import mode"; }
    }

    public static string ImpStartDesc
    {
      get { return "Choose what the import utility imports."; }
    }

    public static string ImpSuccessCompleteLabel
    {
      get { return "The import has completed successfully."; }
    }

    public static string ImpTableCaption
    {
      get { return "Tables"; }
    }

    public static string ImpTableDesc
    {
      get { return "Choose the tables to import."; }
    }

    public static string ImpTableSelectCaption
    {
      get { return "Existing tables"; }
    }

    public static string ImpTableSelectDesc
    {
      get { return "Select the existing tables to import into."; }
    }

    public static string ImpUseFileCaption
    {
      get { return "Files"; }
    }

    public static string ImpUseFileDesc
    {
      get { return "Choose the dump file, the parameter file and the index file."; }
    }

    public static string ImpUserCaption
    {
      get { return "User"; }
    }

    public static string ImpUserDesc
    {
      get { return "Choose the user to import into."; }
    }

    public static string ImpUsersCaption
    {
      get { return "Users"; }
    }

    public static string ImpUsersDesc
    {
      get { return "Choose the users to import from and to."; }
    }

    public static string ImpWarningCompleteLabel
    {
      get { return "The import has completed with warnings."; }
    }

    public static string ImportFinished
    {
      get { return "Import finished."; }
    }

    public static string ImportStarted
    {
      get { return "Import started."; }
    }

    public static string ImportWizard_ImportingData
    {
      get { return "Importing data..."; }
    }

    public static string Importing
    {
      get { return "the import"; }
    }

    public static string OutDump_Text
    {
      get { return "&Dump file:"; }
    }

    public static string SysDbaOnly
    {
      get { return "(SYSDBA only)"; }
    }

    public static string UserAbort
    {
      get { return "The operation was aborted by the user."; }
    }

    public static string UtilityExportWizardCaption
    {
      get { return "Export Utility"; }
    }

    public static string UtilityExport_ProgressMessage
    {
      get { return "Exporting data..."; }
    }

    public static string UtilityFileFilter
    {
      get { return "{0}|{0}"; }
    }

    public static string UtilityFileNotFoundChooseManuallyQuestion
    {
      get { return "{0} is not found in the Oracle home. Do you want to choose it manually?"; }
    }

    public static string UtilityFileSelectionCaption
    {
      get { return "Select the Oracle utility"; }
    }

    public static string UtilityImportWizardCaption
    {
      get { return "Import Utility"; }
    }

    public static string UtilityExportMenuText
    {
      get { return "Export Utility..."; }
    }

    public static string UtilityExportMenuTooltip
    {
      get { return "Exports database objects with the Oracle Export utility (exp)"; }
    }

    public static string UtilityImportMenuText
    {
      get { return "Import Utility..."; }
    }

    public static string UtilityImportMenuTooltip
    {
      get { return "Imports database objects with the Oracle Import utility (imp)"; }
    }

    public static string EventMonitorCmdText
    {
      get { return "Event Monitor"; }
    }

    public static string EventMonitorCmdToolTip
    {
      get { return "Shows the Event Monitor window for DBMS_ALERT and DBMS_PIPE"; }
    }
  }
}

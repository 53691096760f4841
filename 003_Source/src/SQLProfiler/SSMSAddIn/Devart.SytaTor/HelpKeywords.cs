using System.Collections.Generic;
using Devart.Shell.Common;

namespace Devart.SytaTor
{
  /// <summary>
  /// Contains list of help keyword used in Sql Server dialogs.
  /// </summary>
  public sealed partial class HelpKeywords
  {
    #region Connection dialogs

    /// <summary>
    /// Used in connection editor General, Azure active directory authentication, Certificate authentication, Service principal dialogs.
    /// </summary>
    public static readonly string ConnectionEditorGeneral;

    /// <summary>
    /// Used in connection advanced dialog.
    /// </summary>
    public static readonly string ConnectionEditorAdvanced;

    /// <summary>
    /// Used in connection prompt.
    /// </summary>
    public static readonly string ConnectionPrompt;


    /// <summary>
    /// Used in server browse dialog.
    /// </summary>
    public static readonly string ServerBrowseDialog;


    /// <summary>
    /// Used in parameters editor.
    /// </summary>
    public static readonly string ParametersEditor;

    #endregion

    #region Security manager

    /// <summary>
    /// Used in security manager.
    /// </summary>
    public static readonly string SecurityManager;

    #endregion

    #region Attach and Detach

    /// <summary>
    /// Used in attach database wizard.
    /// </summary>
    public static readonly string AttachDatabaseForm;

    /// <summary>
    /// Used in detach database wizard.
    /// </summary>
    public static readonly string DetachDatabaseForm;

    /// <summary>
    /// Used in encryption dialog.
    /// </summary>
    public static readonly string EncryptionDialog;

    #endregion

    #region Index manager

    /// <summary>
    /// Used in rebuild index dialog.
    /// </summary>
    public static readonly string RebuildIndexForm;

    /// <summary>
    /// Used in reorganize index dialog.
    /// </summary>
    public static readonly string ReorganizeIndexForm;

    /// <summary>
    /// Used in disable dialog.
    /// </summary>
    public static readonly string DisableIndexForm;

    #endregion

    #region Schema Export

    /// <summary>
    /// Used in mapping owners.
    /// </summary>
    public static readonly string MappingOwnersForm;

    /// <summary>
    /// Used in schema export connection page.
    /// </summary>
    public static readonly string SchemaExportConnectionPage;

    /// <summary>
    /// Used in schema export objects page.
    /// </summary>
    public static readonly string SchemaExportObjectsPage;

    /// <summary>
    /// Used in schema export options page.
    /// </summary>
    public static readonly string SchemaExportOptionsPage;

    /// <summary>
    /// Used in schema export errors page.
    /// </summary>
    public static readonly string SchemaExportErrorsPage;

    /// <summary>
    /// Used in schema export progress page.
    /// </summary>
    public static readonly string SchemaExportProgressPage;

    /// <summary>
    /// Used in schema export finish page.
    /// </summary>
    public static readonly string SchemaExportFinishPage;

    #endregion

    #region Backup restore

    /// <summary>
    /// Used in backup wizard general page.
    /// </summary>
    public static readonly string BackupDatabaseGeneralPage;

    /// <summary>
    /// Used in backup wizard media options page.
    /// </summary>
    public static readonly string BackupDatabaseMediaOptionsPage;

    /// <summary>
    /// Used in backup wizard options page.
    /// </summary>
    public static readonly string BackupDatabaseBackupOptionsPage;

    /// <summary>
    /// Used in backup wizard progress page.
    /// </summary>
    public static readonly string BackupDatabaseProgressPage;

    /// <summary>
    /// Used in backup wizard finish page.
    /// </summary>
    public static readonly string BackupDatabaseFinishPage;

    /// <summary>
    /// Used in restore wizard source page.
    /// </summary>
    public static readonly string RestoreDatabaseSourcePage;

    /// <summary>
    /// Used in restore wizard files page.
    /// </summary>
    public static readonly string RestoreDatabaseFilesPage;

    /// <summary>
    /// Used in restore wizard options page.
    /// </summary>
    public static readonly string RestoreDatabaseOptionsPage;

    /// <summary>
    /// Used in restore wizard progress page.
    /// </summary>
    public static readonly string RestoreDatabaseProgressPage;

    /// <summary>
    /// Used in restore wizard finish page.
    /// </summary>
    public static readonly string RestoreDatabaseFinishPage;

    #endregion

    #region Sql transfer

    /// <summary>
    /// Used in copy database wizard transfer connections page.
    /// </summary>
    public static readonly string CopyDatabaseSelectConnectionsPage;

    /// <summary>
    /// Used in copy database wizard transfer databases page.
    /// </summary>
    public static readonly string CopyDatabaseSelectDatabasesPage;

    /// <summary>
    /// Used in copy database wizard transfer target databases page.
    /// </summary>
    public static readonly string CopyDatabaseTargetDatabasesPage;

    /// <summary>
    /// Used in copy database wizard transfer settings page.
    /// </summary>
    public static readonly string CopyDatabaseTransferSettingsPage;

    /// <summary>
    /// Used in copy database wizard copy logins page.
    /// </summary>
    public static readonly string CopyDatabaseCopyLoginsPage;

    /// <summary>
    /// Used in copy database wizard transfer error options page.
    /// </summary>
    public static readonly string CopyDatabaseTransferErrorOptionsPage;

    /// <summary>
    /// Used in copy database wizard progress page.
    /// </summary>
    public static readonly string CopyDatabaseProgressPage;

    /// <summary>
    /// Used in copy database wizard transfer finish page.
    /// </summary>
    public static readonly string CopyDatabaseTransferFinishPage;

    #endregion

    #region Start Page

    /// <summary>
    /// Used in start page.
    /// </summary>
    public static readonly string StartPage;

    public static readonly string SchemaImportFilePage;

    public static readonly string SchemaImportProgressPage;

    public static readonly string SchemaImportFinishPage;

    public static readonly string EventMonitor;

    #endregion

    private HelpKeywords()
    {
    }

    /// <summary>
    /// Static constructor.
    /// </summary>
    static HelpKeywords()
    {
	    #region Connection dialogs

      ConnectionEditorGeneral = "Devart.SytaTor.SqlServer.ConnectionEditorGeneral";
      ConnectionEditorAdvanced = "Devart.SytaTor.SqlServer.ConnectionEditorAdvanced";
      ConnectionPrompt = "Devart.SytaTor.SqlServer.ConnectionPrompt";
      ServerBrowseDialog = "Devart.SytaTor.SqlServer.ServerBrowseDialog";
      ParametersEditor = "Devart.SytaTor.SqlServer.ParametersEditor";

      #endregion

      #region Security manager

      SecurityManager = "Devart.SytaTor.SqlServer.SecurityManager";

      #endregion

      #region Attach and Detach

      AttachDatabaseForm = "Devart.SytaTor.SqlServer.AttachDatabaseForm";
      DetachDatabaseForm = "Devart.SytaTor.SqlServer.DetachDatabaseForm";
      EncryptionDialog = "Devart.SytaTor.SqlServer.EncryptionDialog";
      
      #endregion

      #region Index manager

      RebuildIndexForm = "Devart.SytaTor.SqlServer.RebuildIndexForm";
      ReorganizeIndexForm = "Devart.SytaTor.SqlServer.ReorganizeIndexForm";
      DisableIndexForm = "Devart.SytaTor.SqlServer.DisableIndexForm";

      #endregion

      #region Schema Export

      MappingOwnersForm = "Devart.SytaTor.SqlServer.MappingOwnersForm";
      SchemaExportConnectionPage = "Devart.SytaTor.SqlServer.SchemaExportConnectionPage";
      SchemaExportObjectsPage = "Devart.SytaTor.SqlServer.SchemaExportObjectsPage";
      SchemaExportOptionsPage = "Devart.SytaTor.SqlServer.SchemaExportOptionsPage";
      SchemaExportErrorsPage = "Devart.SytaTor.SqlServer.SchemaExportErrorsPage";
      SchemaExportProgressPage = "Devart.SytaTor.SqlServer.SchemaExportProgressPage";
      SchemaExportFinishPage = "Devart.SytaTor.SqlServer.SchemaExportFinishPage";

      #endregion

      #region Backup restore

      BackupDatabaseGeneralPage = "Devart.SytaTor.SqlServer.BackupDatabaseGeneralPage";
      BackupDatabaseMediaOptionsPage = "Devart.SytaTor.SqlServer.BackupDatabaseMediaOptionsPage";
      BackupDatabaseBackupOptionsPage = "Devart.SytaTor.SqlServer.BackupDatabaseBackupOptionsPage";
      BackupDatabaseProgressPage = "Devart.SytaTor.SqlServer.BackupDatabaseProgressPage";
      BackupDatabaseFinishPage = "Devart.SytaTor.SqlServer.BackupDatabaseFinishPage";
      RestoreDatabaseSourcePage = "Devart.SytaTor.SqlServer.RestoreDatabaseSourcePage";
      RestoreDatabaseFilesPage = "Devart.SytaTor.SqlServer.RestoreDatabaseFilesPage";
      RestoreDatabaseOptionsPage = "Devart.SytaTor.SqlServer.RestoreDatabaseOptionsPage";
      RestoreDatabaseProgressPage = "Devart.SytaTor.SqlServer.RestoreDatabaseProgressPage";
      RestoreDatabaseFinishPage = "Devart.SytaTor.SqlServer.RestoreDatabaseFinishPage";

      #endregion

      #region Sql transfer

      CopyDatabaseSelectConnectionsPage = "Devart.SytaTor.SqlServer.CopyDatabaseSelectConnectionsPage";
      CopyDatabaseSelectDatabasesPage = "Devart.SytaTor.SqlServer.CopyDatabaseSelectDatabasesPage";
      CopyDatabaseTargetDatabasesPage = "Devart.SytaTor.SqlServer.CopyDatabaseTargetDatabasesPage";
      CopyDatabaseTransferSettingsPage = "Devart.SytaTor.SqlServer.CopyDatabaseTransferSettingsPage";
      CopyDatabaseCopyLoginsPage = "Devart.SytaTor.SqlServer.CopyDatabaseCopyLoginsPage";
      CopyDatabaseTransferErrorOptionsPage = "Devart.SytaTor.SqlServer.CopyDatabaseTransferErrorOptionsPage";
      CopyDatabaseProgressPage = "Devart.SytaTor.SqlServer.CopyDatabaseProgressPage";
      CopyDatabaseTransferFinishPage = "Devart.SytaTor.SqlServer.CopyDatabaseTransferFinishPage";

      #endregion

      #region Start Page

      StartPage = "Devart.SytaTor.SqlServer.StartPage";
      SchemaImportFilePage = "Devart.SytaTor.Oracle.SchemaImportFilePage";
      SchemaImportProgressPage = "Devart.SytaTor.Oracle.SchemaImportProgressPage";
      SchemaImportFinishPage = "Devart.SytaTor.Oracle.SchemaImportFinishPage";
      EventMonitor = "Devart.SytaTor.Oracle.EventMonitor";

      #endregion

      AddWebKeywordsTable();
    }

    private static void AddWebKeywordsTable()
    {
      CommonHelpKeywords.AddWebKeywordTable(new Dictionary<string, string>()
      {
        {ConnectionEditorGeneral, "General_Database_Connection_Properties_Dialog_Box"},
        {ConnectionEditorAdvanced, "Advanced_Database_Connection_Properties_Dialog_Box"},
        {ConnectionPrompt, "Connect_to_SQL_Database_Dialog_Box"},
        {ServerBrowseDialog, "Browse_for_Servers_Dialog_Box"},
        {ParametersEditor, "Edit_Parameters_Dialog_Box"},

        {SecurityManager, "Security_Manager_Window"},

        {AttachDatabaseForm, "Attach_Database_Wizard"},
        {DetachDatabaseForm, "Detach_Database_Wizard"},
        {EncryptionDialog, "Manage_Database_Encryption_Dialog_Box"},
        {RebuildIndexForm, "Rebuild_Indexes_Dialog_Box"},
        {ReorganizeIndexForm, "Reorganize_Indexes_Dialog_Box"},
        {DisableIndexForm, "Disable_Indexes_Dialog_Box"},

        {MappingOwnersForm, "Map_Schemas_Dialog_Box"},
        {SchemaExportConnectionPage, "General_Generate_Script_Wizard"},
        {SchemaExportObjectsPage, "Script_Content_Generate_Script_Wizard"},
        {SchemaExportOptionsPage, "Options_Generate_Script_Wizard"},
        {SchemaExportErrorsPage, "Errors_Handling_Generate_Script_Wizard"},
        {SchemaExportProgressPage, "Progress_Generate_Script_Wizard"},
        {SchemaExportFinishPage, "Finish_Generate_Script_Wizard"},

        {BackupDatabaseGeneralPage, "General_Backup_Wizard"},
        {BackupDatabaseMediaOptionsPage, "Media_Options_Backup_Wizard"},
        {BackupDatabaseBackupOptionsPage, "Backup_Options_Backup_Wizard"},
        {BackupDatabaseProgressPage, "Progress_Backup_Wizard"},
        {BackupDatabaseFinishPage, "Finish_Backup_Wizard"},

        {RestoreDatabaseSourcePage, "Source_and_Target_Restore_Wizard"},
        {RestoreDatabaseFilesPage, "Files_Restore_Wizard"},
        {RestoreDatabaseOptionsPage, "Options_Restore_Wizard"},
        {RestoreDatabaseProgressPage, "Restoring_Restore_Wizard"},
        {RestoreDatabaseFinishPage, "Operation_Complete_Restore_Wizard"},

        {CopyDatabaseSelectConnectionsPage, "Source_and_target_Copy_Database_Wizard"},
        {CopyDatabaseSelectDatabasesPage, "Select_databases_Copy_Database_Wizard"},
        {CopyDatabaseTargetDatabasesPage, "Target_databases_Copy_Database_Wizard"},
        {CopyDatabaseTransferSettingsPage, "Transfer_Settings_Copy_Database_Wizard"},
        {CopyDatabaseCopyLoginsPage, "Copy_Logins_Copy_Database_Wizard"},
        {CopyDatabaseTransferErrorOptionsPage, "Errors_handling_Copy_Database_Wizard"},
        {CopyDatabaseProgressPage, "Progress_Copy_Database_Wizard"},
        {CopyDatabaseTransferFinishPage, "Finish_Copy_Database_Wizard"},

        {StartPage, "sytaTor_Studio_for_SQL_Server_Start_Page"}
      });
    }
  }
}

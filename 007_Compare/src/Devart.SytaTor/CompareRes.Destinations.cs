namespace Devart.SytaTor
{
  public static partial class CompareRes
  {
    public static string DestinationChooseControl_lbType_Text
    {
      get { return "&Type:"; }
    }

    public static string DestinationDatabaseControl_lbDatabase_Text
    {
      get { return "&Database:"; }
    }

    public static string SnapshotDestinationControl_btNew_Text
    {
      get { return "New snapshot"; }
    }

    public static string SnapshotDestinationControl_btBrowse_Text
    {
      get { return "Browse"; }
    }

    public static string SnapshotDestinationControl_lbSnapshot_Text
    {
      get { return "&Snapshot:"; }
    }

    public static string SnapshotDestinationControl_lbServer_Text
    {
      get { return "Server:"; }
    }

    public static string SnapshotDestinationControl_lbDatabase_Text
    {
      get { return "Database:"; }
    }

    public static string SnapshotDestinationControl_lbCreated_Text
    {
      get { return "Created:"; }
    }

    public static string SnapshotDestinationControl_lbServerVersion_Text
    {
      get { return "Server version:"; }
    }

    public static string SnapshotDestinationControl_lbCategory_Text
    {
      get { return "Category:"; }
    }

    public static string SnapshotDestinationControl_lbSnapshotDetails_Text
    {
      get { return "Snapshot details"; }
    }

    public static string VersionedSnapshotDestinationControl_lbRepository_Text
    {
      get { return "&Repository:"; }
    }

    public static string VersionedSnapshotDestinationControl_lbSnapshot_Text
    {
      get { return "&Snapshot:"; }
    }

    public static string VersionedSnapshotDestinationControl_lbRevision_Text
    {
      get { return "R&evision:"; }
    }

    public static string ProjectDestinationControl_lbProject_Text
    {
      get { return "&Project:"; }
    }

    public static string ProjectDestinationControl_lbInfo_Text
    {
      get { return "There are no open projects."; }
    }

    public static string SourceControlDestinationControl_lbRevision_Text
    {
      get { return "R&evision:"; }
    }

    public static string SourceControlDestinationControl_lbRepository_Text
    {
      get { return "&Repository:"; }
    }

    public static string SourceControlDestinationControl_lbServerVersion_Text
    {
      get { return "Server &Version:"; }
    }

    public static string SourceControlDestinationControl_lbDefaultCollation_Text
    {
      get { return "De&fault Collation:"; }
    }

    public static string SourceControlDestinationControl_chkUseAnotherProps_Properties_Caption
    {
      get { return "Use database properties"; }
    }

    public static string ScriptsFolderDestinationControl_lbScriptsFolder_Text
    {
      get { return "Database &scripts folder:"; }
    }

    public static string ScriptsFolderDestinationControl_lbServerVersion_Text
    {
      get { return "Server &Version:"; }
    }

    public static string ScriptsFolderDestinationControl_lbDefaultCollation_Text
    {
      get { return "De&fault Collation:"; }
    }

    public static string ScriptsFolderDestinationControl_chkUseAnotherProps_Properties_Caption
    {
      get { return "Use database properties"; }
    }

    public static string DatabaseComparisonDestinationForm_btCancel_Text
    {
      get { return "Cancel"; }
    }

    public static string DatabaseComparisonDestinationForm_btOk_Text
    {
      get { return "OK"; }
    }

    public static string DatabaseComparisonDestinationForm_this_Text
    {
      get { return "Select Destination"; }
    }
  }
}

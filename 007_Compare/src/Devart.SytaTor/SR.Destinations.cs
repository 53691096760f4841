namespace Devart.SytaTor
{
  internal static partial class SR
  {
    public static string InvalidSnapshotFile
    {
      get { return "The file '{0}' is not a valid snapshot: {1}"; }
    }

    public static string ClickEllipsisToSelectFile
    {
      get { return "Click the ellipsis button to select a file"; }
    }

    public static string ClickEllipsisToSelectFolder
    {
      get { return "Click the ellipsis button to select a folder"; }
    }

    public static string DataSourceType_Database
    {
      get { return "Database"; }
    }

    public static string DataSourceType_Snapshot
    {
      get { return "Snapshot"; }
    }

    public static string DataSourceType_Project
    {
      get { return "Project"; }
    }

    public static string DataSourceType_Backup
    {
      get { return "Backup"; }
    }

    public static string DataSourceType_ScriptsFolder
    {
      get { return "Scripts Folder"; }
    }

    public static string DataSourceType_SourceControl
    {
      get { return "Source Control"; }
    }

    public static string DataSourceType_VersionedSnapshot
    {
      get { return "Snapshot in Source Control"; }
    }
  }
}

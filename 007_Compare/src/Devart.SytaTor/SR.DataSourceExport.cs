namespace Devart.SytaTor
{
  internal static partial class SR
  {
    public static string CancelProcessQuestion
    {
      get { return "Do you want to cancel the process?"; }
    }

    public static string ScriptsFolderCreationComplete
    {
      get { return "The scripts folder has been created successfully."; }
    }

    public static string SnapshotCreationComplete
    {
      get { return "The snapshot has been created successfully."; }
    }

    public static string PathIsTooLong
    {
      get { return "The path is too long."; }
    }

    public static string CreateNonExistDirectoryQuestion
    {
      get { return "The directory \"{0}\" does not exist. Do you want to create it?"; }
    }

    public static string AskFileOverwrite
    {
      get { return "The file \"{0}\" already exists. Do you want to overwrite it?"; }
    }

    public static string DirectoryOrFileNotDelete
    {
      get { return "Cannot delete \"{0}\"."; }
    }
  }
}

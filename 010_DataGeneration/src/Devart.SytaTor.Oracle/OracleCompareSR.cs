namespace Devart.SytaTor.Oracle
{
  public static class OracleCompareSR
  {
    public static string BrowseFolderDialogTitleForOracleDirectory
    {
      get { return "Select the shared folder that the Oracle directory points to."; }
    }

    public static string Comparison_RestoreSessionParametersDescription
    {
      get { return "Restores the session parameters changed by the script at its end."; }
    }

    public static string DataSynchOptionDesc_RollbackOnError
    {
      get { return "Rolls back the whole transaction when an error occurs."; }
    }

    public static string DataSynchOptionDesc_SyncLobs
    {
      get { return "Writes LOB values to files and loads them on the server through an Oracle directory."; }
    }

    public static string DataSynchOptionDesc_SyncLobs_Alias
    {
      get { return "The Oracle directory (alias) on the server from which the LOB files are loaded."; }
    }

    public static string DataSynchOptionDesc_SyncLobs_Path
    {
      get { return "The shared path of the Oracle directory, where the LOB files are written."; }
    }

    public static string DataSynchronizationOptionDesc_UseSqlExtensionCommands
    {
      get { return "Adds SQL*Plus commands to the script."; }
    }

    public static string EmptyDirectoryAlias
    {
      get { return "Enter the directory alias."; }
    }

    public static string EmptyDirectoryPath
    {
      get { return "Enter the directory path."; }
    }
  }
}

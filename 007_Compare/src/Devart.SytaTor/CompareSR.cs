namespace Devart.SytaTor
{
  public static partial class CompareSR
  {
    public static string TooltipProviderDatabase
    {
      get { return "<b>Database: </b>"; }
    }

    public static string Synchronization_CategoryCommonOptions
    {
      get { return "Common"; }
    }

    public static string Synchronization_CategoryCommonDescription
    {
      get { return "General options of the data population script."; }
    }

    public static string Synchronization_CategoryScriptCommentsOptions
    {
      get { return "Script Comments"; }
    }

    public static string Synchronization_CategoryScriptCommentsDescription
    {
      get { return "Options of the comments in the data population script."; }
    }

    public static string DataSynchronizationOptionDesc_UseCommitMode
    {
      get { return "Commits the transaction each time the specified number of rows has been inserted."; }
    }

    public static string DataSynchronizationOptionDesc_CommitPageLength
    {
      get { return "Number of rows to insert in one transaction:"; }
    }

    public static string IncludeUseDatabase
    {
      get { return "Include USE database statement"; }
    }

    public static string IncludeUseDatabaseDescription
    {
      get { return "Adds the USE statement for the target database at the beginning of the script."; }
    }

    public static string DataSynchronizationOptions_DropCheckConstraints
    {
      get { return "Drop check constraints"; }
    }

    public static string DataSynchronizationOptions_DisableForeignKeys
    {
      get { return "Disable foreign keys"; }
    }

    public static string DataSynchronizationOptions_DropKeys
    {
      get { return "Drop primary keys, indexes, and unique keys"; }
    }

    public static string DataSynchronizationOptions_DisableDmlTrigger
    {
      get { return "Disable DML triggers"; }
    }

    public static string DataSynchronizationOptions_ExcludeComments
    {
      get { return "Exclude comments"; }
    }
  }
}

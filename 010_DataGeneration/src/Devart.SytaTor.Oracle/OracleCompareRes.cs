namespace Devart.SytaTor.Oracle
{
  public static class OracleCompareRes
  {
    public static string NewOracleDirectoryForm_btCancel_Text
    {
      get { return "&Cancel"; }
    }

    public static string NewOracleDirectoryForm_btOK_Text
    {
      get { return "&OK"; }
    }

    public static string NewOracleDirectoryForm_lbAlias_Text
    {
      get { return "Directory &alias:"; }
    }

    public static string NewOracleDirectoryForm_lbDirectory_Text
    {
      get { return "Directory &path:"; }
    }

    public static string NewOracleDirectoryForm_this_Text
    {
      get { return "Create new directory"; }
    }
  }
}

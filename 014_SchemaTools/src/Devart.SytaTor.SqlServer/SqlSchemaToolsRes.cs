namespace Devart.SytaTor.SqlServer
{
  public static partial class SqlSchemaToolsRes
  {
    public static string SqlExecuteScriptConnectionPage_lbZipInfo_Text
    {
      get { return "Archive"; }
    }

    public static string SqlExecuteScriptConnectionPage_lbConnection_Text
    {
      get { return "Connection:"; }
    }

    public static string SqlExecuteScriptConnectionPage_lbDatabase_Text
    {
      get { return "Database:"; }
    }

    public static string SqlExecuteScriptConnectionPage_lbFileName_Text
    {
      get { return "Script file:"; }
    }

    public static string SqlExecuteScriptConnectionPage_lbEncoding_Text
    {
      get { return "Encoding:"; }
    }

    public static string SqlExecuteScriptConnectionPage_lbComment_Text
    {
      get { return "Archive comment:"; }
    }

    public static string SqlExecuteScriptConnectionPage_lbWarning_Text
    {
      get { return "USE statements in the script are ignored: the script runs on the chosen database."; }
    }
  }
}

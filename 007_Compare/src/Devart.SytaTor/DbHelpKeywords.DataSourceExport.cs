namespace Devart.SytaTor
{
  public static partial class DbHelpKeywords
  {
    public static string DataSourceExportForm
    {
      get { return "DataSourceExportForm"; }
    }

    public static string CreateScriptsFolderOrSnapshot
    {
      get { return "CreateScriptsFolderOrSnapshot"; }
    }
  }
}

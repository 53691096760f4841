namespace Devart.SytaTor.UI
{
  public static class UISR
  {
    public static string DataComparison
    {
      get { return "Data comparison"; }
    }

    public static string SchemaComparison
    {
      get { return "Schema comparison"; }
    }

    public static string CreateSnapshot
    {
      get { return "Create Snapshot"; }
    }

    public static string CreateScriptsFolder
    {
      get { return "Create Scripts Folder"; }
    }
  }
}

namespace Devart.SytaTor
{
  public static partial class DbStringsRes
  {
    public static string SchemaImportFileFilter
    {
      get { return "SQL files (*.sql)|*.sql|Zip archives (*.zip)|*.zip|All files (*.*)|*.*"; }
    }

    public static string SqlFileFilter
    {
      get { return "SQL files (*.sql)|*.sql"; }
    }

    public static string DataOption_InsertCommitAfter
    {
      get { return "Insert COMMIT after every N rows:"; }
    }

    public static string DataOption_InsertCommit
    {
      get { return "Insert COMMIT after every {0} rows"; }
    }
  }
}

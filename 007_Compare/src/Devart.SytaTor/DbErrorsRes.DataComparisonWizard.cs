namespace Devart.SytaTor
{
  public static partial class DbErrorsRes
  {
    public static string Comparison_SelectDatabases
    {
      get { return "Select the source and the target."; }
    }

    public static string Comparison_SelectObjectTypes
    {
      get { return "Select at least one type of objects to compare."; }
    }

    public static string Comparison_BackupViewsComparisonNotSupported
    {
      get { return "Views cannot be compared in a backup; select tables."; }
    }

    public static string Comparison_SelectKindsOfRecords
    {
      get { return "Select at least one kind of records to compare."; }
    }
  }
}

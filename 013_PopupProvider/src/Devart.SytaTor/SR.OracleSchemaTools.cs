namespace Devart.SytaTor
{
  internal static partial class SR
  {
    public static string CommandLineProvider_SchemaExportOperationDescription
    {
      get { return "Exports the schema of a database to a script."; }
    }

    public static string RestoreFinishPage_RestoreSuccessMsg
    {
      get { return "The schema has been imported successfully."; }
    }

    public static string RestoreFinishPage_RestoreFailMsg
    {
      get { return "The schema has been imported with errors."; }
    }
  }
}

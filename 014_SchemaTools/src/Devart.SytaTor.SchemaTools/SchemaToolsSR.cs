namespace Devart.SytaTor.SchemaTools
{
  public static partial class SchemaToolsSR
  {
    public static string AsInScript
    {
      get { return "<as in script>"; }
    }

    public static string OracleSchemaExportCommandLineSettingsEditor_Database
    {
      get { return "Schema"; }
    }

    public static string OracleSchemaImportCommandLineSettingsEditor_Database
    {
      get { return "Schema"; }
    }
  }
}

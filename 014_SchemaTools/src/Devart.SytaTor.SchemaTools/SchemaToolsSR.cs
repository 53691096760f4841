namespace Devart.SytaTor.SchemaTools
{
  public static partial class SchemaToolsSR
  {
    public static string AsInScript
    {
      get { return "<as in script>"; }
    }
  }
}

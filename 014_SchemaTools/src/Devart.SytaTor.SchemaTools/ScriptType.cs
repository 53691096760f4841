namespace Devart.SytaTor.SchemaTools
{
  public enum ScriptType
  {
    SchemaExport
  }
}

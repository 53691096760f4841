namespace Devart.SytaTor.SchemaTools
{
  public enum GeneateScriptType
  {
    Create,
    CreateTo,
    Drop,
    DropAndCreate,
    OnlySchema,
    OnlyData,
    SingleFile
  }
}

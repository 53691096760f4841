namespace Devart.SytaTor.SchemaTools
{
  public enum ReaderItemType
  {
    BeginTable,
    BeginInsertRows,
    Row,
    EndCommit,
    EndInsertRows,
    EndTable
  }
}

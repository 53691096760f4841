namespace Devart.SytaTor.SchemaTools
{
  public enum OutputType
  {
    ClipBoard,
    NewDocument,
    NewFile
  }
}

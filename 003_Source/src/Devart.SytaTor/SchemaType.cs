namespace Devart.SytaTor
{
  public enum SchemaType
  {
    None,
    Current,
    Original
  }
}

namespace Devart.SytaTor
{
  public enum SchemaType
  {
    None,
    Current,
    Original,
    Default = None,
    All,
    ALL = All,
    SYSTEM,
    User = SYSTEM,
    Header
  }
}

namespace Devart.SytaTor
{
  public enum SchemaType
  {
    None,
    Current,
    Original,
    All,
    ALL = All,
    SYSTEM,
    User = SYSTEM,
    Header,
    Default = None
  }
}

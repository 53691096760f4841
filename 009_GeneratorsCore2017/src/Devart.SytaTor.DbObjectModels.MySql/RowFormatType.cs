namespace Devart.SytaTor.DbObjectModels.MySql
{
  public enum RowFormatType
  {
    Default,
    Dynamic,
    Fixed,
    Compressed,
    Redundant,
    Compact,
    Page
  }
}

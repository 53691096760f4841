using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.SchemaTools
{
  public class SchemaExportReaderItem
  {
    public SchemaExportReaderItem(ReaderItemType itemType)
    {
      ItemType = itemType;
    }

    public ReaderItemType ItemType { get; private set; }

    public IDbTable Table { get; set; }

    public object[] Values { get; set; }
  }
}

// Stand-in for DevExpress.XtraBars.BarSubItem (DevExpress is not served): an item that drops down its own items.
namespace DevExpress.XtraBars
{
  public class BarSubItem : BarCustomContainerItem
  {
    public BarSubItem()
    {
    }

    public BarSubItem(BarManager manager, string caption)
      : this(manager, caption, -1, null)
    {
    }

    public BarSubItem(BarManager manager, string caption, BarItem[] items)
      : this(manager, caption, -1, items)
    {
    }

    public BarSubItem(BarManager manager, string caption, int imageIndex)
      : this(manager, caption, imageIndex, null)
    {
    }

    public BarSubItem(BarManager manager, string caption, int imageIndex, BarItem[] items)
      : base(manager)
    {
      Caption = caption;
      ImageIndex = imageIndex;
      if (items != null)
        foreach (BarItem item in items)
          LinksPersistInfo.Add(new LinkPersistInfo(item));
    }

    protected override BarItemLink CreateLinkCore(BarItemLinkReadOnlyCollection links, BarItem item, object linkedObject)
    {
      return new BarSubItemLink(links, item, linkedObject);
    }
  }
}

// Stand-in for DevExpress.XtraBars.BarButtonItem (DevExpress is not served): a button item with caption, image and shortcut.
namespace DevExpress.XtraBars
{
  public class BarButtonItem : BarBaseButtonItem
  {
    public BarButtonItem()
    {
    }

    public BarButtonItem(BarManager manager, string caption)
      : this(manager, caption, -1)
    {
    }

    public BarButtonItem(BarManager manager, string caption, int imageIndex)
      : this(manager, caption, imageIndex, null)
    {
    }

    public BarButtonItem(BarManager manager, string caption, int imageIndex, BarShortcut shortcut)
      : base(manager)
    {
      Caption = caption;
      ImageIndex = imageIndex;
      ItemShortcut = shortcut;
    }

    public BarShortcut ItemShortcut { get; set; }

    public BarButtonStyle ButtonStyle { get; set; }

    public bool Down { get; set; }

    protected override BarItemLink CreateLinkCore(BarItemLinkReadOnlyCollection links, BarItem item, object linkedObject)
    {
      return new BarButtonItemLink(links, item, linkedObject);
    }
  }
}

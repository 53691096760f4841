// Stand-in for DevExpress.XtraBars.BarLargeButtonItem (DevExpress is not served): a button item drawn large.
namespace DevExpress.XtraBars
{
  public class BarLargeButtonItem : BarButtonItem
  {
    public BarLargeButtonItem()
    {
    }

    public BarLargeButtonItem(BarManager manager, string caption)
      : base(manager, caption)
    {
    }

    public BarLargeButtonItem(BarManager manager, string caption, int imageIndex)
      : base(manager, caption, imageIndex)
    {
    }

    public BarLargeButtonItem(BarManager manager, string caption, int imageIndex, BarShortcut shortcut)
      : base(manager, caption, imageIndex, shortcut)
    {
    }

    protected override BarItemLink CreateLinkCore(BarItemLinkReadOnlyCollection links, BarItem item, object linkedObject)
    {
      return new BarLargeButtonItemLink(links, item, linkedObject);
    }
  }
}

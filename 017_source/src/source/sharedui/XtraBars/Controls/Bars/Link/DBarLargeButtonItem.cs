/*
 * Large button item whose constructors only forward to the base. Its CreateLinkCore returns a
 * DBarLargeButtonItemLink, so each placement of the item gets DButtonLinkAccessible as its
 * accessibility object.
 */
using DevExpress.XtraBars;

namespace Devart.Shell.UI.XtraBars
{
  public class DBarLargeButtonItem : BarLargeButtonItem
  {
    public DBarLargeButtonItem()
    {
    }

    public DBarLargeButtonItem(BarManager manager, string caption) : base(manager, caption)
    {
    }

    public DBarLargeButtonItem(BarManager manager, string caption, int imageIndex) : base(manager, caption, imageIndex)
    {
    }

    public DBarLargeButtonItem(BarManager manager, string caption, int imageIndex, BarShortcut shortcut) : base(manager, caption, imageIndex, shortcut)
    {
    }

    protected override BarItemLink CreateLinkCore(BarItemLinkReadOnlyCollection links, BarItem item, object linkedObject)
    {
      return new DBarLargeButtonItemLink(links, item, linkedObject);
    }
  }
}

/*
 * Bar button item whose constructors only forward their arguments to the base. Its one change is
 * CreateLinkCore, which makes every link of this item a DBarButtonItemLink, so each placement on a
 * bar or menu uses that link type.
 */
using DevExpress.XtraBars;

namespace Devart.Shell.UI.XtraBars
{
  public class DBarButtonItem : BarButtonItem
  {
    public DBarButtonItem() : base()
    {
    }

    public DBarButtonItem(BarManager manager, string caption) : base (manager, caption)
    {
    }

    public DBarButtonItem(BarManager manager, string caption, int imageIndex) : base(manager, caption, imageIndex)
    {
    }

    public DBarButtonItem(BarManager manager, string caption, int imageIndex, BarShortcut shortcut) : base(manager, caption, imageIndex, shortcut)
    {
    }

    protected override BarItemLink CreateLinkCore(BarItemLinkReadOnlyCollection links, BarItem item, object linkedObject)
    {
      return new DBarButtonItemLink(links, item, linkedObject);
    }
  }
}

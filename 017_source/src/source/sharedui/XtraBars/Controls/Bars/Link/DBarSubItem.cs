/*
 * Sub-item whose five constructors only forward their arguments to the base. CreateLinkCore makes
 * every link of it a DBarSubItemLink instead of the stock sub-item link.
 */
using DevExpress.XtraBars;

namespace Devart.Shell.UI.XtraBars
{
  public class DBarSubItem : BarSubItem
  {
    public DBarSubItem() 
    {
    }

    public DBarSubItem(BarManager manager, string caption) : base(manager, caption) 
    {
    }

    public DBarSubItem(BarManager manager, string caption, BarItem[] items) : base(manager, caption, items) 
    {
    }

    public DBarSubItem(BarManager manager, string caption, int imageIndex) : base (manager, caption, imageIndex) 
    {
    }

    public DBarSubItem(BarManager manager, string caption, int imageIndex, BarItem[] items) : base(manager, caption, imageIndex, items) 
    {
    }

    protected override BarItemLink CreateLinkCore(BarItemLinkReadOnlyCollection links, BarItem item, object linkedObject)
    {
      return new DBarSubItemLink(links, item, linkedObject);
    }
  }
}

/*
 * Check item whose constructors only forward to the base and whose links are created as
 * DBarCheckItemLink instead of the stock link type.
 */
using DevExpress.XtraBars;

namespace Devart.Shell.UI.XtraBars
{
  public class DBarCheckItem : BarCheckItem 
  {
    public DBarCheckItem()
    {
    }

    public DBarCheckItem(BarManager manager) : base(manager) 
    {
    }

    public DBarCheckItem(BarManager manager, bool check) : base(manager, check) 
    {
    }

    protected override BarItemLink CreateLinkCore(BarItemLinkReadOnlyCollection links, BarItem item, object linkedObject)
    {
      return new DBarCheckItemLink(links, item, linkedObject);
    }
  }
}

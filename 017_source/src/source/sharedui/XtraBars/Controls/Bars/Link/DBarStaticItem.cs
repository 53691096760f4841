/*
 * Static item whose links are created as DBarStaticItemLink instead of the stock link type.
 */
using DevExpress.XtraBars;

namespace Devart.Shell.UI.XtraBars
{
  public class DBarStaticItem : BarStaticItem
  {
    protected override BarItemLink CreateLinkCore(BarItemLinkReadOnlyCollection links, BarItem item, object linkedObject)
    {
      return new DBarStaticItemLink(links, item, linkedObject);
    }
  }
}

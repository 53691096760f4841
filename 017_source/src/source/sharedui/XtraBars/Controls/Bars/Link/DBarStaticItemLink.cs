/*
 * Static item link that passes true as the base constructor's fourth argument and returns a
 * DStaticLinkAccessible wrapping itself as its accessibility object.
 */
using Devart.Shell.UI.Accessibility;
using DevExpress.Accessibility;
using DevExpress.XtraBars;

namespace Devart.Shell.UI.XtraBars
{
  public class DBarStaticItemLink : BarStaticItemLink
  {
    public DBarStaticItemLink(BarItemLinkReadOnlyCollection links, BarItem item, object linkedObject) : base (links, item, linkedObject, true)
    {
    }

    protected override BaseAccessible CreateAccessibleInstance()
    {
      return new DStaticLinkAccessible(this);
    }
  }
}

/*
 * Large button link whose accessibility object is a DButtonLinkAccessible wrapping the link,
 * instead of the base class's own.
 */
using Devart.Shell.UI.Accessibility;
using DevExpress.Accessibility;
using DevExpress.XtraBars;

namespace Devart.Shell.UI.XtraBars
{
  public class DBarLargeButtonItemLink : BarLargeButtonItemLink
  {
    public DBarLargeButtonItemLink(BarItemLinkReadOnlyCollection links, BarItem item, object linkedObject) 
      : base(links, item, linkedObject)
    {
    }

    protected override BaseAccessible CreateAccessibleInstance()
    {
      return new DButtonLinkAccessible(this);
    }
  }
}

/*
 * Edit item link that supplies a DEditLinkAccessible built around itself as its accessibility
 * object, replacing the one the base class would create.
 */
using Devart.Shell.UI.Accessibility;
using DevExpress.Accessibility;
using DevExpress.XtraBars;

namespace Devart.Shell.UI.XtraBars
{
  public class DBarEditItemLink : BarEditItemLink
  {
    public DBarEditItemLink(BarItemLinkReadOnlyCollection links, BarItem item, object linkedObject) : base(links, item, linkedObject)
    {
    }

    protected override BaseAccessible CreateAccessibleInstance()
    {
      return new DEditLinkAccessible(this);
    }
  }
}

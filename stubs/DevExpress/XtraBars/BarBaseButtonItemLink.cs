// Stand-in for DevExpress.XtraBars.BarBaseButtonItemLink (DevExpress is not served): the link of a BarBaseButtonItem.
namespace DevExpress.XtraBars
{
  public class BarBaseButtonItemLink : BarItemLink
  {
    public BarBaseButtonItemLink(BarItemLinkReadOnlyCollection links, BarItem item, object linkedObject)
      : base(links, item, linkedObject)
    {
    }
  }
}

// Stand-in for DevExpress.XtraBars.BarButtonItemLink (DevExpress is not served): the link of a BarButtonItem.
namespace DevExpress.XtraBars
{
  public class BarButtonItemLink : BarBaseButtonItemLink
  {
    public BarButtonItemLink(BarItemLinkReadOnlyCollection links, BarItem item, object linkedObject)
      : base(links, item, linkedObject)
    {
    }
  }
}

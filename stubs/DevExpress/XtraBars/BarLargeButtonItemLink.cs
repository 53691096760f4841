// Stand-in for DevExpress.XtraBars.BarLargeButtonItemLink (DevExpress is not served): the link of a BarLargeButtonItem.
namespace DevExpress.XtraBars
{
  public class BarLargeButtonItemLink : BarButtonItemLink
  {
    public BarLargeButtonItemLink(BarItemLinkReadOnlyCollection links, BarItem item, object linkedObject)
      : base(links, item, linkedObject)
    {
    }
  }
}

// Stand-in for DevExpress.XtraBars.BarEditItemLink (DevExpress is not served): the link of a BarEditItem.
namespace DevExpress.XtraBars
{
  public class BarEditItemLink : BarItemLink
  {
    public BarEditItemLink(BarItemLinkReadOnlyCollection links, BarItem item, object linkedObject)
      : base(links, item, linkedObject)
    {
    }
  }
}

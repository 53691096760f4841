// Stand-in for DevExpress.XtraBars.BarCustomContainerItemLink (DevExpress is not served): the link of a BarCustomContainerItem.
namespace DevExpress.XtraBars
{
  public class BarCustomContainerItemLink : BarItemLink
  {
    public BarCustomContainerItemLink(BarItemLinkReadOnlyCollection links, BarItem item, object linkedObject)
      : base(links, item, linkedObject)
    {
    }
  }
}

// Stand-in for DevExpress.XtraBars.Accessible.BaseMenuLinkAccessible (DevExpress is not served): the accessible of a BarCustomContainerItemLink.
namespace DevExpress.XtraBars.Accessible
{
  public class BaseMenuLinkAccessible : BaseLinkAccessible
  {
    public BaseMenuLinkAccessible(BarCustomContainerItemLink link)
      : base(link)
    {
    }
  }
}

// Stand-in for DevExpress.XtraBars.Accessible.BaseButtonLinkAccessible (DevExpress is not served): the accessible of a BarBaseButtonItemLink.
namespace DevExpress.XtraBars.Accessible
{
  public class BaseButtonLinkAccessible : BaseLinkAccessible
  {
    public BaseButtonLinkAccessible(BarBaseButtonItemLink link)
      : base(link)
    {
    }
  }
}

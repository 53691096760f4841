// Stand-in for DevExpress.XtraBars.Accessible.ButtonLinkAccessible (DevExpress is not served): the accessible of a BarButtonItemLink.
namespace DevExpress.XtraBars.Accessible
{
  public class ButtonLinkAccessible : BaseButtonLinkAccessible
  {
    public ButtonLinkAccessible(BarButtonItemLink link)
      : base(link)
    {
    }
  }
}

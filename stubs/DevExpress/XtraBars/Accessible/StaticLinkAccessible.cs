// Stand-in for DevExpress.XtraBars.Accessible.StaticLinkAccessible (DevExpress is not served): the accessible of a BarStaticItemLink.
namespace DevExpress.XtraBars.Accessible
{
  public class StaticLinkAccessible : BaseLinkAccessible
  {
    public StaticLinkAccessible(BarStaticItemLink link)
      : base(link)
    {
    }
  }
}

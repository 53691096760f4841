// Stand-in for DevExpress.XtraBars.BarStaticItem (DevExpress is not served): an item showing its caption only.
namespace DevExpress.XtraBars
{
  public class BarStaticItem : BarItem
  {
    public DevExpress.XtraEditors.Controls.BorderStyles Border { get; set; }

    public System.Drawing.StringAlignment TextAlignment { get; set; }

    protected override BarItemLink CreateLinkCore(BarItemLinkReadOnlyCollection links, BarItem item, object linkedObject)
    {
      return new BarStaticItemLink(links, item, linkedObject, true);
    }
  }
}

// Stand-in for DevExpress.XtraBars.BarStaticItemLink (DevExpress is not served): the link of a BarStaticItem.
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
  public class BarStaticItemLink : BarItemLink
  {
    public BarStaticItemLink(BarItemLinkReadOnlyCollection links, BarItem item, object linkedObject, bool isStatic)
      : base(links, item, linkedObject)
    {
    }

    internal override ToolStripItem CreateToolStripItem(BarManager manager)
    {
      return new ToolStripLabel(Item.Caption) { Name = Item.Name };
    }
  }
}

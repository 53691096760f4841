// Stand-in for DevExpress.XtraBars.BarCheckItemLink (DevExpress is not served): the link of a BarCheckItem.
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
  public class BarCheckItemLink : BarBaseButtonItemLink
  {
    public BarCheckItemLink(BarItemLinkReadOnlyCollection links, BarItem item, object linkedObject)
      : base(links, item, linkedObject)
    {
    }

    internal override ToolStripItem CreateToolStripItem(BarManager manager)
    {
      ToolStripMenuItem menuItem = (ToolStripMenuItem)base.CreateToolStripItem(manager);
      menuItem.Checked = ((BarCheckItem)Item).Checked;
      return menuItem;
    }

    internal override void OnClick(BarManager manager)
    {
      BarCheckItem item = (BarCheckItem)Item;
      item.Checked = !item.Checked;
      base.OnClick(manager);
    }
  }
}

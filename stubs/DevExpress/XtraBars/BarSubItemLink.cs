// Stand-in for DevExpress.XtraBars.BarSubItemLink (DevExpress is not served): the link of a sub item: a menu item dropping down the sub item's links in its sub-menu form.
using System.Windows.Forms;
using DevExpress.XtraBars.Controls;
using DevExpress.XtraBars.Forms;

namespace DevExpress.XtraBars
{
  public class BarSubItemLink : BarCustomContainerItemLink
  {
    public BarSubItemLink(BarItemLinkReadOnlyCollection links, BarItem item, object linkedObject)
      : base(links, item, linkedObject)
    {
    }

    internal CustomPopupBarControl SubControl { get; private set; }

    protected virtual void OnCreateForm()
    {
    }

    internal override ToolStripItem CreateToolStripItem(BarManager manager)
    {
      ToolStripMenuItem menuItem = (ToolStripMenuItem)base.CreateToolStripItem(manager);
      SubControl = new CustomPopupBarControl();
      SubControl.Form = new SubMenuControlForm(manager, SubControl);
      BarItemLinkReadOnlyCollection links = new BarItemLinkReadOnlyCollection();
      foreach (LinkPersistInfo info in ((BarCustomContainerItem)Item).LinksPersistInfo)
        SubControl.Form.Items.AddRange(links.Add(info.Item.CreateLink(links, this), info.BeginGroup).CreateToolStripItems(manager));
      menuItem.DropDown = SubControl.Form;
      OnCreateForm();
      return menuItem;
    }

    internal override void OnClick(BarManager manager)
    {
    }
  }
}

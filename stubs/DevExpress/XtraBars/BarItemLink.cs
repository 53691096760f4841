// Stand-in for DevExpress.XtraBars.BarItemLink (DevExpress is not served): one appearance of an item in a bar or menu, built as a menu item whose accessibility object comes from the link's accessible.
using System;
using System.Windows.Forms;
using DevExpress.Accessibility;
using DevExpress.XtraBars.Accessible;

namespace DevExpress.XtraBars
{
  public class BarItemLink
  {
    private BaseAccessible dxAccessible;

    public BarItemLink(BarItemLinkReadOnlyCollection links, BarItem item, object linkedObject)
    {
      Links = links;
      Item = item;
      LinkedObject = linkedObject;
    }

    public BarItem Item { get; private set; }

    public BarItemLinkReadOnlyCollection Links { get; private set; }

    public object LinkedObject { get; private set; }

    public bool BeginGroup { get; set; }

    public BaseAccessible DXAccessible
    {
      get { return dxAccessible ?? (dxAccessible = CreateAccessibleInstance()); }
    }

    protected virtual BaseAccessible CreateAccessibleInstance()
    {
      return new BaseLinkAccessible(this);
    }

    internal ToolStripItem[] CreateToolStripItems(BarManager manager)
    {
      ToolStripItem item = CreateToolStripItem(manager);
      return BeginGroup ? new[] { new ToolStripSeparator(), item } : new[] { item };
    }

    internal virtual ToolStripItem CreateToolStripItem(BarManager manager)
    {
      LinkMenuItem menuItem = new LinkMenuItem(this) { Text = Item.Caption, Name = Item.Name, Enabled = Item.Enabled };
      ImageList images = (manager ?? Item.Manager)?.Images as ImageList;
      if (images != null && Item.ImageIndex >= 0 && Item.ImageIndex < images.Images.Count)
        menuItem.Image = images.Images[Item.ImageIndex];
      menuItem.Click += (sender, e) => OnClick(manager);
      return menuItem;
    }

    internal virtual void OnClick(BarManager manager)
    {
      Item.PerformClick(manager, this);
    }

    internal class LinkMenuItem : ToolStripMenuItem
    {
      private readonly BarItemLink link;

      public LinkMenuItem(BarItemLink link)
      {
        this.link = link;
      }

      protected override AccessibleObject CreateAccessibilityInstance()
      {
        return link.DXAccessible?.Accessible ?? base.CreateAccessibilityInstance();
      }
    }
  }
}

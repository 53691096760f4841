// Stand-in for DevExpress.XtraBars.BarItem (DevExpress is not served): a command that shows as one menu or tool-strip item per link and raises ItemClick.
using System.ComponentModel;

namespace DevExpress.XtraBars
{
  public partial class BarItem : Component
  {
    public BarItem()
    {
    }

    public BarItem(BarManager manager)
    {
      Manager = manager;
    }

    public BarManager Manager { get; set; }

    public int Id { get; set; }

    public string Name { get; set; }

    public string Caption { get; set; }

    public string Hint { get; set; }

    public string AccessibleName { get; set; }

    public object Tag { get; set; }

    public int ImageIndex { get; set; } = -1;

    public bool Enabled { get; set; } = true;

    public event ItemClickEventHandler ItemClick;

    internal BarItemLink CreateLink(BarItemLinkReadOnlyCollection links, object linkedObject)
    {
      return CreateLinkCore(links, this, linkedObject);
    }

    protected virtual BarItemLink CreateLinkCore(BarItemLinkReadOnlyCollection links, BarItem item, object linkedObject)
    {
      return new BarItemLink(links, item, linkedObject);
    }

    internal void PerformClick(BarManager manager, BarItemLink link)
    {
      ItemClickEventArgs e = new ItemClickEventArgs(this, link);
      ItemClick?.Invoke(this, e);
      (manager ?? Manager)?.RaiseItemClick(e);
    }
  }
}

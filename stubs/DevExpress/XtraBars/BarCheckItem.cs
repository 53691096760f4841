// Stand-in for DevExpress.XtraBars.BarCheckItem (DevExpress is not served): a button item that toggles its Checked state when clicked.
namespace DevExpress.XtraBars
{
  public class BarCheckItem : BarBaseButtonItem
  {
    public BarCheckItem()
    {
    }

    public BarCheckItem(BarManager manager)
      : base(manager)
    {
    }

    public BarCheckItem(BarManager manager, bool check)
      : base(manager)
    {
      Checked = check;
    }

    public bool Checked { get; set; }

    protected override BarItemLink CreateLinkCore(BarItemLinkReadOnlyCollection links, BarItem item, object linkedObject)
    {
      return new BarCheckItemLink(links, item, linkedObject);
    }
  }
}

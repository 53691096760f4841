// Stand-in for DevExpress.XtraBars.BarBaseButtonItem (DevExpress is not served): the base of button items.
namespace DevExpress.XtraBars
{
  public class BarBaseButtonItem : BarItem
  {
    public BarBaseButtonItem()
    {
    }

    public BarBaseButtonItem(BarManager manager)
      : base(manager)
    {
    }
  }
}

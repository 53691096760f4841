// Stand-in for DevExpress.Utils.Menu.DXMenuCheckItem (DevExpress is not served): a context menu item with a check mark.
namespace DevExpress.Utils.Menu
{
  public class DXMenuCheckItem : DXMenuItem
  {
    public DXMenuCheckItem(string caption) : this(caption, false)
    {
    }

    public DXMenuCheckItem(string caption, bool isChecked) : base(caption, null)
    {
      Checked = isChecked;
    }

    public bool Checked { get; set; }
  }
}

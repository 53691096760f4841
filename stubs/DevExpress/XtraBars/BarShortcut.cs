// Stand-in for DevExpress.XtraBars.BarShortcut (DevExpress is not served): the keys of an item's shortcut.
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
  public class BarShortcut
  {
    public BarShortcut(Keys key)
    {
      Key = key;
    }

    public Keys Key { get; private set; }
  }
}

// Stand-in for DevExpress.Utils.Menu.DXMenuItem (DevExpress is not served): the item's image and its constructors without a click handler.
using System.Drawing;

namespace DevExpress.Utils.Menu
{
  public partial class DXMenuItem
  {
    public DXMenuItem() : this(string.Empty, null)
    {
    }

    public DXMenuItem(string caption) : this(caption, null)
    {
    }

    public Image Image { get; set; }
  }
}

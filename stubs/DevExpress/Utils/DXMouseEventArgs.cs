// Stand-in for DevExpress.Utils.DXMouseEventArgs (DevExpress is not served): mouse event arguments that can be marked handled.
using System.Windows.Forms;

namespace DevExpress.Utils
{
  public class DXMouseEventArgs : MouseEventArgs
  {
    public DXMouseEventArgs(MouseButtons buttons, int clicks, int x, int y, int delta) : base(buttons, clicks, x, y, delta)
    {
    }

    public bool Handled { get; set; }
  }
}

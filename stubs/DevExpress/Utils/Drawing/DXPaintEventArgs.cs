// Stand-in for DevExpress.Utils.Drawing.DXPaintEventArgs (DevExpress is not served): paint event arguments.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils.Drawing
{
  public class DXPaintEventArgs : PaintEventArgs
  {
    public DXPaintEventArgs(Graphics graphics, Rectangle clipRect) : base(graphics, clipRect)
    {
    }
  }
}

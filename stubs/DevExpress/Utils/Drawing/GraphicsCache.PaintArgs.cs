// Stand-in for DevExpress.Utils.Drawing.GraphicsCache (DevExpress is not served): the paint arguments of the cache's graphics.
using System.Drawing;

namespace DevExpress.Utils.Drawing
{
  public partial class GraphicsCache
  {
    public DXPaintEventArgs PaintArgs
    {
      get { return new DXPaintEventArgs(Graphics, Rectangle.Round(Graphics.ClipBounds)); }
    }
  }
}

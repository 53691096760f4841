// Stand-in for DevExpress.Utils.Drawing.ObjectInfoArgs (DevExpress is not served): the bounds, state and graphics of an element being drawn.
using System.Drawing;

namespace DevExpress.Utils.Drawing
{
  public class ObjectInfoArgs
  {
    public Rectangle Bounds { get; set; }

    public ObjectState State { get; set; }

    public Graphics Graphics { get; set; }
  }
}

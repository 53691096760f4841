// Stand-in for DevExpress.Utils.Drawing.ObjectPainter (DevExpress is not served): draws an element's background and border in its bounds.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils.Drawing
{
  public class ObjectPainter
  {
    public virtual void DrawObject(ObjectInfoArgs e)
    {
      if (e.Graphics != null && e.Bounds.Width > 0 && e.Bounds.Height > 0)
        ControlPaint.DrawBorder(e.Graphics, e.Bounds, SystemColors.ControlDark, ButtonBorderStyle.Solid);
    }
  }
}

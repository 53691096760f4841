// Stand-in for DevExpress.Utils.Drawing.CheckObjectPainter (DevExpress is not served): lays out a check box and its caption.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils.Drawing
{
  public class CheckObjectPainter
  {
    public Rectangle CalcObjectBounds(ObjectInfoArgs e)
    {
      var check = e as CheckObjectInfoArgs;
      if (check != null && e.Graphics != null && !string.IsNullOrEmpty(check.Caption))
      {
        Size text = TextRenderer.MeasureText(e.Graphics, check.Caption, Control.DefaultFont);
        e.Bounds = new Rectangle(e.Bounds.Location, new Size(text.Width + 16, System.Math.Max(16, text.Height)));
      }
      return e.Bounds;
    }
  }
}

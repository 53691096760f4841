// Stand-in for DevExpress.Utils.Paint.XPaint (DevExpress is not served): a focus rectangle drawn by WinForms.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils.Paint
{
  public partial class XPaint
  {
    public void DrawFocusRectangle(Graphics graphics, Rectangle bounds, Color foreColor, Color backColor)
    {
      ControlPaint.DrawFocusRectangle(graphics, bounds, foreColor, backColor);
    }
  }
}

// Stand-in for DevExpress.Utils.AppearanceObject (DevExpress is not served): the appearance's colours as drawn and its background painted in a rectangle.
using System.Drawing;
using DevExpress.Utils.Drawing;

namespace DevExpress.Utils
{
  public partial class AppearanceObject
  {
    public Color GetForeColor()
    {
      return ForeColor.IsEmpty ? SystemColors.WindowText : ForeColor;
    }

    public Color GetBackColor()
    {
      return BackColor.IsEmpty ? SystemColors.Window : BackColor;
    }

    public Brush GetBackBrush(GraphicsCache cache)
    {
      return new SolidBrush(GetBackColor());
    }

    public void DrawBackground(GraphicsCache cache, Rectangle bounds)
    {
      using (Brush brush = GetBackBrush(cache))
        cache.Graphics.FillRectangle(brush, bounds);
    }
  }
}

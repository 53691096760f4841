// Stand-in for DevExpress.Utils.AppearanceObject (DevExpress is not served): the font and text brush it draws with, its text measured and drawn in a given brush.
using System.Drawing;
using DevExpress.Utils.Drawing;

namespace DevExpress.Utils
{
  public partial class AppearanceObject
  {
    public Font GetFont()
    {
      return Font ?? System.Windows.Forms.Control.DefaultFont;
    }

    public Brush GetForeBrush(GraphicsCache cache)
    {
      return cache.GetSolidBrush(GetForeColor());
    }

    public void DrawString(GraphicsCache cache, string text, Rectangle bounds, Brush foreBrush, StringFormat format)
    {
      cache.DrawString(text, GetFont(), foreBrush, bounds, format);
    }

    public SizeF CalcTextSize(Graphics graphics, string text, int width)
    {
      return width > 0 ? graphics.MeasureString(text ?? string.Empty, GetFont(), width) : graphics.MeasureString(text ?? string.Empty, GetFont());
    }
  }
}

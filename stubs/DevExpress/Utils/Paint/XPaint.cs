// Stand-in for DevExpress.Utils.Paint.XPaint (DevExpress is not served): draws a string with one part highlighted.
using System.Drawing;
using DevExpress.Utils.Drawing;

namespace DevExpress.Utils.Paint
{
  public partial class XPaint
  {
    public void DrawMultiColorString(GraphicsCache cache, Rectangle bounds, string text, string matchedText, AppearanceObject appearance, Color foreColor, Color backColor, bool useHotkeyPrefix, int matchedTextIndex)
    {
      Font font = appearance.Font ?? System.Windows.Forms.Control.DefaultFont;
      Graphics g = cache.Graphics;
      string before = text.Substring(0, matchedTextIndex);
      int left = bounds.X + (before.Length > 0 ? System.Windows.Forms.TextRenderer.MeasureText(g, before, font, bounds.Size, System.Windows.Forms.TextFormatFlags.NoPadding).Width : 0);
      Size matched = System.Windows.Forms.TextRenderer.MeasureText(g, matchedText, font, bounds.Size, System.Windows.Forms.TextFormatFlags.NoPadding);
      using (var brush = new SolidBrush(backColor))
        g.FillRectangle(brush, new Rectangle(left, bounds.Y, matched.Width, bounds.Height));
      System.Windows.Forms.TextRenderer.DrawText(g, text, font, bounds, appearance.ForeColor, System.Windows.Forms.TextFormatFlags.NoPadding | System.Windows.Forms.TextFormatFlags.VerticalCenter);
      System.Windows.Forms.TextRenderer.DrawText(g, matchedText, font, new Rectangle(left, bounds.Y, matched.Width, bounds.Height), foreColor, System.Windows.Forms.TextFormatFlags.NoPadding | System.Windows.Forms.TextFormatFlags.VerticalCenter);
    }
  }
}

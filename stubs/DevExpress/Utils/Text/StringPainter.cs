// Stand-in for DevExpress.Utils.Text.StringPainter (DevExpress is not served): draws an appearance's text in a rectangle with WinForms.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;

namespace DevExpress.Utils.Text
{
  public class StringPainter
  {
    public static StringPainter Default { get; } = new StringPainter();

    public void DrawString(GraphicsCache cache, AppearanceObject appearance, string text, Rectangle bounds, TextOptions options)
    {
      TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis;
      if (options.HAlignment == HorzAlignment.Center)
        flags |= TextFormatFlags.HorizontalCenter;
      TextRenderer.DrawText(cache.Graphics, text, appearance.Font ?? Control.DefaultFont, bounds, appearance.GetForeColor(), flags);
    }
  }
}

// Stand-in for DevExpress.Utils.AppearanceObject (DevExpress is not served): a text drawn in the appearance's font with a given brush.
using System.Drawing;
using DevExpress.Utils.Drawing;

namespace DevExpress.Utils
{
  public partial class AppearanceObject
  {
    public void DrawString(GraphicsCache cache, string text, Rectangle bounds, Brush foreBrush, StringFormat format)
    {
      cache.DrawString(text, Font ?? System.Windows.Forms.Control.DefaultFont, foreBrush, bounds, format);
    }
  }
}

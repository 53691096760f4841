// Stand-in for DevExpress.Utils.Drawing.GraphicsCache (DevExpress is not served): the size of a text drawn in a font and format within a width.
using System.Drawing;

namespace DevExpress.Utils.Drawing
{
  public partial class GraphicsCache
  {
    public SizeF CalcTextSize(string text, Font font, StringFormat format, int maxWidth)
    {
      return Graphics.MeasureString(text ?? string.Empty, font, maxWidth, format);
    }
  }
}

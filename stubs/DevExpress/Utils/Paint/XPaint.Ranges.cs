// Stand-in for DevExpress.Utils.Paint.XPaint (DevExpress is not served): draws a string with ranges of it highlighted.
using System.Drawing;
using DevExpress.Utils.Drawing;

namespace DevExpress.Utils.Paint
{
  public partial class XPaint
  {
    public void DrawMultiColorString(GraphicsCache cache, Rectangle bounds, string text, CharacterRange[] ranges, AppearanceObject appearance, StringFormat format, Color foreColor, Color backColor, bool useHotkeyPrefix)
    {
      for (int i = (ranges ?? new CharacterRange[0]).Length - 1; i >= 0; i--)
        DrawMultiColorString(cache, bounds, text, text.Substring(ranges[i].First, ranges[i].Length), appearance, foreColor, backColor, useHotkeyPrefix, ranges[i].First);
      if (ranges == null || ranges.Length == 0)
        appearance.DrawString(cache, text, bounds, format);
    }
  }
}

// Stand-in for DevExpress.Utils.Drawing.GraphicsCache (DevExpress is not served): filled polygons and lines in a colour.
using System.Drawing;

namespace DevExpress.Utils.Drawing
{
  public partial class GraphicsCache
  {
    public void FillPolygon(Point[] points, Color color)
    {
      using (var brush = new SolidBrush(color))
        Graphics.FillPolygon(brush, points);
    }

    public void DrawLines(Point[] points, Color color, int width)
    {
      using (var pen = new Pen(color, width))
        Graphics.DrawLines(pen, points);
    }
  }
}

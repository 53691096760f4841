// Stand-in for DevExpress.Utils.Drawing.GraphicsCache (DevExpress is not served): drawing calls handed on to the wrapped Graphics.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace DevExpress.Utils.Drawing
{
  public class GraphicsCache : IDisposable
  {
    public GraphicsCache(Graphics graphics)
    {
      Graphics = graphics ?? throw new ArgumentNullException(nameof(graphics));
    }

    public Graphics Graphics { get; private set; }

    public SmoothingMode SmoothingMode
    {
      get { return Graphics.SmoothingMode; }
      set { Graphics.SmoothingMode = value; }
    }

    public TextRenderingHint TextRenderingHint
    {
      get { return Graphics.TextRenderingHint; }
      set { Graphics.TextRenderingHint = value; }
    }

    public void FillEllipse(Brush brush, RectangleF rect)
    {
      Graphics.FillEllipse(brush, rect);
    }

    public void FillRectangle(Brush brush, RectangleF rect)
    {
      Graphics.FillRectangle(brush, rect);
    }

    public void FillRectangle(Color color, Rectangle rect)
    {
      using (SolidBrush brush = new SolidBrush(color))
        Graphics.FillRectangle(brush, rect);
    }

    public void Dispose()
    {
    }
  }
}

// Stand-in for DevExpress.Utils.Drawing.GraphicsCache (DevExpress is not served): drawing calls handed on to the wrapped Graphics, with cached brushes and DPI scaling.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using DevExpress.Utils.DPI;
using DevExpress.Utils.Paint;

namespace DevExpress.Utils.Drawing
{
  public partial class GraphicsCache : IDisposable
  {
    private readonly Dictionary<Color, SolidBrush> brushes = new Dictionary<Color, SolidBrush>();
    private ScaleHelper scaleDPI;

    public GraphicsCache(Graphics graphics)
    {
      Graphics = graphics ?? throw new ArgumentNullException(nameof(graphics));
    }

    public Graphics Graphics { get; private set; }

    public XPaint Paint { get; set; } = new XPaint();

    public ScaleHelper ScaleDPI
    {
      get { return scaleDPI ?? (scaleDPI = ScaleHelper.CreateScaleHelperByDPI(Graphics.DpiX)); }
    }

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
      Graphics.FillRectangle(GetSolidBrush(color), rect);
    }

    public Brush GetSolidBrush(Color color)
    {
      SolidBrush brush;
      if (!brushes.TryGetValue(color, out brush))
        brushes[color] = brush = new SolidBrush(color);
      return brush;
    }

    public void DrawString(string text, Font font, Brush brush, Rectangle bounds, StringFormat format)
    {
      Graphics.DrawString(text, font, brush, bounds, format);
    }

    public void Dispose()
    {
      foreach (SolidBrush brush in brushes.Values)
        brush.Dispose();
      brushes.Clear();
    }
  }
}

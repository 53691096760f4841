// Stand-in for DevExpress.Utils.AppearanceObject (DevExpress is not served): the font, colours, image and text options a control paints with.
using System.Drawing;
using DevExpress.Utils.Drawing;

namespace DevExpress.Utils
{
  public partial class AppearanceObject
  {
    private readonly AppearanceOptions options = new AppearanceOptions();
    private readonly TextOptions textOptions = new TextOptions();

    public Font Font { get; set; }

    public FontStyle FontStyleDelta { get; set; }

    public Color BackColor { get; set; }

    public Color ForeColor { get; set; }

    public Image Image { get; set; }

    public object ImageList { get; set; }

    public int ImageIndex { get; set; } = -1;

    public ContentAlignment ImageAlign { get; set; }

    public AppearanceOptions Options
    {
      get { return options; }
    }

    public TextOptions TextOptions
    {
      get { return textOptions; }
    }

    public HorzAlignment HAlignment
    {
      get { return textOptions.HAlignment; }
      set { textOptions.HAlignment = value; }
    }

    public StringFormat GetStringFormat()
    {
      var format = new StringFormat(StringFormatFlags.NoWrap) { LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter };
      format.Alignment = HAlignment == HorzAlignment.Far ? StringAlignment.Far : HAlignment == HorzAlignment.Center ? StringAlignment.Center : StringAlignment.Near;
      return format;
    }

    public void DrawString(GraphicsCache cache, string text, Rectangle bounds, StringFormat format)
    {
      cache.DrawString(text, Font ?? System.Windows.Forms.Control.DefaultFont, cache.GetSolidBrush(ForeColor.IsEmpty ? SystemColors.WindowText : ForeColor), bounds, format);
    }

    public Image GetImage()
    {
      if (Image != null)
        return Image;
      System.Windows.Forms.ImageList list = ImageList as System.Windows.Forms.ImageList;
      return list != null && ImageIndex >= 0 && ImageIndex < list.Images.Count ? list.Images[ImageIndex] : null;
    }
  }
}

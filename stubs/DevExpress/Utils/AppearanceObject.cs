// Stand-in for DevExpress.Utils.AppearanceObject (DevExpress is not served): the font, colours, image and text options a control paints with.
using System.Drawing;

namespace DevExpress.Utils
{
  public class AppearanceObject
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

    public AppearanceOptions Options
    {
      get { return options; }
    }

    public TextOptions TextOptions
    {
      get { return textOptions; }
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

using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace Devart.Shell.Controls
{
  public class TransparentButton : SimpleButton
  {
    private readonly ToolTip toolTip = new ToolTip();
    private object imageList;
    private int imageIndex = -1;

    public BorderStyles ButtonStyle { get; set; }

    public ImageLocation ImageLocation { get; set; }

    public bool Pushed { get; set; }

    public string ToolTip
    {
      get { return toolTip.GetToolTip(this); }
      set { toolTip.SetToolTip(this, value); }
    }

    public object ImageList
    {
      get { return imageList; }
      set
      {
        imageList = value;
        UpdateImage();
      }
    }

    public int ImageIndex
    {
      get { return imageIndex; }
      set
      {
        imageIndex = value;
        UpdateImage();
      }
    }

    private void UpdateImage()
    {
      ImageList images = imageList as ImageList;
      ImageOptions.Image = images != null && imageIndex >= 0 && imageIndex < images.Images.Count ? images.Images[imageIndex] : null;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
        toolTip.Dispose();
      base.Dispose(disposing);
    }
  }
}

// Stand-in for DevExpress.XtraEditors.SimpleButton (DevExpress is not served): the button's image taken from an image list by index.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
  public partial class SimpleButton
  {
    private object imageList;
    private int imageIndex = -1;

    public object ImageList
    {
      get { return imageList; }
      set
      {
        imageList = value;
        UpdateListImage();
      }
    }

    public int ImageIndex
    {
      get { return imageIndex; }
      set
      {
        imageIndex = value;
        UpdateListImage();
      }
    }

    private void UpdateListImage()
    {
      ImageList images = imageList as ImageList;
      if (images != null && imageIndex >= 0 && imageIndex < images.Images.Count)
        ImageOptions.Image = images.Images[imageIndex];
    }
  }
}

// Stand-in for DevExpress.Utils.ImageCollection (DevExpress is not served): images kept by key, as a WinForms image list.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
  public class ImageCollection : System.ComponentModel.Component
  {
    private readonly ImageList list = new ImageList();

    public Size ImageSize
    {
      get { return list.ImageSize; }
      set { list.ImageSize = value; }
    }

    public ImageList.ImageCollection Images
    {
      get { return list.Images; }
    }

    public void AddImage(Image image, string key)
    {
      list.Images.Add(key, image);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
        list.Dispose();
      base.Dispose(disposing);
    }
  }
}

using System.Drawing;
using System.Windows.Forms;

namespace Devart.Shell.Studio
{
  internal sealed class ImageListCollection : IImageCollection
  {
    private readonly ImageList imageList;

    public ImageListCollection(ImageList imageList)
    {
      this.imageList = imageList;
    }

    public int Count
    {
      get { return imageList.Images.Count; }
    }

    public Image this[int index]
    {
      get { return imageList.Images[index]; }
    }
  }
}

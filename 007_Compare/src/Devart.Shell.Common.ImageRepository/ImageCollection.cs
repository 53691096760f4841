using System;
using System.Drawing;
using System.Windows.Forms;

namespace Devart.Shell.Common.ImageRepository
{
  public class ImageCollection : IImageCollection, IDisposable
  {
    private readonly ImageList images = new ImageList { ColorDepth = ColorDepth.Depth32Bit };

    public ImageList Images
    {
      get { return images; }
    }

    public Size ImageSize
    {
      get { return images.ImageSize; }
      set { images.ImageSize = value; }
    }

    public int Count
    {
      get { return images.Images.Count; }
    }

    public Image this[int index]
    {
      get { return images.Images[index]; }
    }

    public void Add(Image image)
    {
      images.Images.Add(image ?? new Bitmap(ImageSize.Width, ImageSize.Height));
    }

    public void Clear()
    {
      images.Images.Clear();
    }

    public void Dispose()
    {
      images.Dispose();
    }
  }
}

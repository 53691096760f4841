using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Devart.Shell.Studio
{
  public class ImageRepository : IImageRepository
  {
    private const string BlankXaml = "<Canvas xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" Width=\"{0}\" Height=\"{0}\" />";

    private readonly ImageList imageList = new ImageList { ImageSize = new Size(16, 16), ColorDepth = ColorDepth.Depth32Bit };
    private readonly Dictionary<int, int> indexes = new Dictionary<int, int>();

    public object ImageList
    {
      get { return imageList; }
    }

    public IImageCollection Images
    {
      get { return new ImageListCollection(imageList); }
    }

    public Size ImageSize
    {
      get { return imageList.ImageSize; }
    }

    public Image GetImage(int imageId)
    {
      return GetImage(imageId, ImageSize.Width, ImageSize.Height);
    }

    public Image GetImage(int imageId, SkinColors backgroundColor)
    {
      return GetImage(imageId);
    }

    public Image GetImage(int imageId, int overlayImageId)
    {
      return GetImage(imageId);
    }

    public Image GetImage(int imageId, int overlayImageId, SkinColors backgroundColor)
    {
      return GetImage(imageId);
    }

    public Image GetImage(int imageId, int width, int height)
    {
      return new Bitmap(width, height);
    }

    public Image GetImage(int imageId, int width, int height, SkinColors backgroundColor)
    {
      return GetImage(imageId, width, height);
    }

    public Image GetImage(int imageId, int width, int height, SkinColors backgroundColor, bool scaleSize)
    {
      return GetImage(imageId, width, height);
    }

    public int GetImageIndex(int imageId)
    {
      int index;
      if (!indexes.TryGetValue(imageId, out index))
      {
        imageList.Images.Add(GetImage(imageId));
        indexes[imageId] = index = imageList.Images.Count - 1;
      }
      return index;
    }

    public int GetImageIndex(int imageId, SkinColors backgroundColor)
    {
      return GetImageIndex(imageId);
    }

    public int GetImageIndex(int imageId, int overlayImageId)
    {
      return GetImageIndex(imageId);
    }

    public int GetImageIndex(int imageId, int overlayImageId, SkinColors backgroundColor)
    {
      return GetImageIndex(imageId);
    }

    public string GetXaml(int imageId, bool adjustColors = true)
    {
      return string.Format(CultureInfo.InvariantCulture, BlankXaml, ImageSize.Width);
    }

    public string GetXaml(int imageId, SkinColors backgroundColor)
    {
      return GetXaml(imageId);
    }
  }
}

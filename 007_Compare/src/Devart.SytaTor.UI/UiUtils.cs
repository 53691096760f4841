using System.Drawing;
using Devart.Shell;
using Devart.SytaTor.Compare;

namespace Devart.SytaTor.UI
{
  public static class UiUtils
  {
    private static Image loadingCircle;

    public static Image LoadingCircle
    {
      get { return loadingCircle ?? (loadingCircle = new Bitmap(16, 16)); }
    }

    public static Image DisableImage(Image image)
    {
      if (image == null)
        return null;
      Bitmap result = new Bitmap(image.Width, image.Height);
      using (Graphics graphics = Graphics.FromImage(result))
        System.Windows.Forms.ControlPaint.DrawImageDisabled(graphics, image, 0, 0, Color.Transparent);
      return result;
    }

    public static void DrawImage(Graphics graphics, Image image, Rectangle bounds, bool disabled)
    {
      if (!disabled)
      {
        graphics.DrawImage(image, bounds);
        return;
      }
      using (Image disabledImage = DisableImage(image))
        graphics.DrawImage(disabledImage, bounds);
    }

    public static int GetLargeStorageTypesImageIndex(StorageTypes type, bool source)
    {
      return ServiceManager.Images.GetImageIndex((int)StorageTypeItem.GetSmallStorageTypesImage(type).Tag);
    }
  }
}

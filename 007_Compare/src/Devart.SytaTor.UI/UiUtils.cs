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

    public static int GetLargeStorageTypesImageIndex(StorageTypes type, bool source)
    {
      return ServiceManager.Images.GetImageIndex((int)StorageTypeItem.GetSmallStorageTypesImage(type).Tag);
    }
  }
}

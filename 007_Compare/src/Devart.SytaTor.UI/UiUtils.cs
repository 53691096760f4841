using System.Drawing;

namespace Devart.SytaTor.UI
{
  public static class UiUtils
  {
    private static Image loadingCircle;

    public static Image LoadingCircle
    {
      get { return loadingCircle ?? (loadingCircle = new Bitmap(16, 16)); }
    }

    public static int GetLargeStorageTypesImageIndex(StorageTypes storageType, bool source)
    {
      return -1;
    }
  }
}

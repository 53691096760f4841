namespace Devart.Shell.Drawing
{
  public static class ImageHelper
  {
    public const int ICON_SIZE_16 = 16;
  }
}

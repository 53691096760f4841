// Stand-in for DevExpress.XtraEditors.ImageLocation (DevExpress is not served): where a button draws its image.
namespace DevExpress.XtraEditors
{
  public enum ImageLocation
  {
    Default,
    TopCenter,
    TopLeft,
    TopRight,
    MiddleCenter,
    MiddleLeft,
    MiddleRight,
    BottomCenter,
    BottomLeft,
    BottomRight
  }
}

// Stand-in for DevExpress.Utils.Svg.SvgImage (DevExpress is not served): the vector image the splash screen takes.
namespace DevExpress.Utils.Svg
{
  public class SvgImage
  {
  }
}

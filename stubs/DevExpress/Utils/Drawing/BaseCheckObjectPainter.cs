// Stand-in for DevExpress.Utils.Drawing.BaseCheckObjectPainter (DevExpress is not served): the painter of a check mark or switch.
namespace DevExpress.Utils.Drawing
{
  public class BaseCheckObjectPainter
  {
  }
}

// Stand-in for DevExpress.XtraEditors.Drawing.BaseControlPainter (DevExpress is not served): the painter of a control; plain.
namespace DevExpress.XtraEditors.Drawing
{
  public class BaseControlPainter
  {
  }
}

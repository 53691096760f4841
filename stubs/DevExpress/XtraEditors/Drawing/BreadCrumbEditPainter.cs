// Stand-in for DevExpress.XtraEditors.Drawing.BreadCrumbEditPainter (DevExpress is not served): the painter of a breadcrumb editor; plain.
namespace DevExpress.XtraEditors.Drawing
{
  public class BreadCrumbEditPainter : ButtonEditPainter
  {
  }
}

// Stand-in for DevExpress.XtraEditors.Drawing.HyperLinkEditPainter (DevExpress is not served): the painter of a hyperlink editor; plain.
namespace DevExpress.XtraEditors.Drawing
{
  public class HyperLinkEditPainter : ButtonEditPainter
  {
  }
}

// Stand-in for DevExpress.XtraEditors.Drawing.ButtonEditPainter (DevExpress is not served): the painter of a button editor; plain.
namespace DevExpress.XtraEditors.Drawing
{
  public class ButtonEditPainter : TextEditPainter
  {
  }
}

// Stand-in for DevExpress.XtraEditors.Drawing.MemoEditPainter (DevExpress is not served): the painter of a memo editor; plain.
namespace DevExpress.XtraEditors.Drawing
{
  public class MemoEditPainter : TextEditPainter
  {
  }
}

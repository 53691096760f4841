// Stand-in for DevExpress.XtraEditors.Drawing.TextEditPainter (DevExpress is not served): the painter of a text editor; plain.
namespace DevExpress.XtraEditors.Drawing
{
  public class TextEditPainter : BaseEditPainter
  {
  }
}

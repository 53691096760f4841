// Stand-in for DevExpress.XtraEditors.Drawing.ImageComboBoxEditPainter (DevExpress is not served): the painter of an image combo box editor; plain.
namespace DevExpress.XtraEditors.Drawing
{
  public class ImageComboBoxEditPainter : ButtonEditPainter
  {
  }
}

// Stand-in for DevExpress.XtraEditors.Drawing.ProgressBarPainter (DevExpress is not served): the painter of a progress bar; plain.
namespace DevExpress.XtraEditors.Drawing
{
  public class ProgressBarPainter : BaseEditPainter
  {
  }
}

// Stand-in for DevExpress.XtraEditors.Drawing.ToggleSwitchPainter (DevExpress is not served): the painter of a toggle switch; plain.
namespace DevExpress.XtraEditors.Drawing
{
  public class ToggleSwitchPainter : CheckEditPainter
  {
  }
}

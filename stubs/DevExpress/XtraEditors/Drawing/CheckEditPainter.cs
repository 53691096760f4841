// Stand-in for DevExpress.XtraEditors.Drawing.CheckEditPainter (DevExpress is not served): the painter of a check editor; plain.
namespace DevExpress.XtraEditors.Drawing
{
  public partial class CheckEditPainter : BaseEditPainter
  {
  }
}

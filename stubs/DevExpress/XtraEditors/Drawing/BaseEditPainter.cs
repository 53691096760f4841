// Stand-in for DevExpress.XtraEditors.Drawing.BaseEditPainter (DevExpress is not served): the painter of an editor; plain.
namespace DevExpress.XtraEditors.Drawing
{
  public partial class BaseEditPainter : BaseControlPainter
  {
  }
}

// Stand-in for DevExpress.XtraEditors.Drawing.CheckEditPainter (DevExpress is not served): the check mark's drawing step, which a subclass may take over; plain.
namespace DevExpress.XtraEditors.Drawing
{
  public partial class CheckEditPainter
  {
    protected virtual void DrawCheck(ControlGraphicsInfoArgs info)
    {
    }
  }
}

// Stand-in for DevExpress.XtraEditors.Drawing.BaseEditPainter (DevExpress is not served): the error icon step of painting an editor; plain.
namespace DevExpress.XtraEditors.Drawing
{
  public partial class BaseEditPainter
  {
    protected virtual void DrawErrorIcon(ControlGraphicsInfoArgs info)
    {
    }
  }
}

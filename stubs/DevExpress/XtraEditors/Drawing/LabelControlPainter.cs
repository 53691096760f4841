// Stand-in for DevExpress.XtraEditors.Drawing.LabelControlPainter (DevExpress is not served): draws a label's border over what the label painted.
namespace DevExpress.XtraEditors.Drawing
{
  public class LabelControlPainter : BaseControlPainter
  {
    internal void Draw(ControlGraphicsInfoArgs info)
    {
      DrawBorder(info);
    }

    protected virtual void DrawBorder(ControlGraphicsInfoArgs info)
    {
    }
  }
}

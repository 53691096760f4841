// Stand-in for DevExpress.XtraEditors.Drawing.EditorButtonObjectInfoArgs (DevExpress is not served): an editor button being pressed.
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Drawing
{
  public class EditorButtonObjectInfoArgs
  {
    public EditorButtonObjectInfoArgs(EditorButton button)
    {
      Button = button;
    }

    public EditorButton Button { get; private set; }
  }
}

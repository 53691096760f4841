// Stand-in for DevExpress.XtraEditors.Drawing.EditorButtonObjectInfoArgs (DevExpress is not served): an editor button under a point, with its parent button info.
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Drawing
{
  public class EditorButtonObjectInfoArgs : ObjectInfoArgs
  {
    public EditorButtonObjectInfoArgs(EditorButton button)
    {
      Button = button;
    }

    public EditorButton Button { get; private set; }

    public ObjectInfoArgs ParentButtonInfo { get; set; }
  }
}

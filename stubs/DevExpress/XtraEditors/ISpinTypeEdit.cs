// Stand-in for DevExpress.XtraEditors.ISpinTypeEdit (DevExpress is not served): an editor with spin buttons that can be pressed by code.
using DevExpress.XtraEditors.Drawing;

namespace DevExpress.XtraEditors
{
  public interface ISpinTypeEdit
  {
    void PressButton(EditorButtonObjectInfoArgs buttonInfo);
  }
}

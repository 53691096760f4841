using DevExpress.XtraEditors.Drawing;

namespace Devart.Shell.UI.XtraEditors
{
  public interface IButtonPanelHost
  {
    void PressButton(EditorButtonObjectInfoArgs buttonInfo);
  }
}

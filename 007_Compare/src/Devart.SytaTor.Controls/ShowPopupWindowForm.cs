using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Devart.SytaTor.Controls
{
  public class ShowPopupWindowForm : XtraForm
  {
    public ShowPopupWindowForm()
    {
      FormBorderStyle = FormBorderStyle.None;
      ShowInTaskbar = false;
      StartPosition = FormStartPosition.Manual;
    }

    protected override void OnDeactivate(System.EventArgs e)
    {
      base.OnDeactivate(e);
      Close();
    }
  }
}

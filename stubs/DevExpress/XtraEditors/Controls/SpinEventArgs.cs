// Stand-in for DevExpress.XtraEditors.Controls.SpinEventArgs (DevExpress is not served): a spin editor's step up or down, which a handler may cancel.
using System.ComponentModel;

namespace DevExpress.XtraEditors.Controls
{
  public delegate void SpinEventHandler(object sender, SpinEventArgs e);

  public class SpinEventArgs : HandledEventArgs
  {
    public SpinEventArgs(bool isSpinUp)
    {
      IsSpinUp = isSpinUp;
    }

    public bool IsSpinUp { get; private set; }
  }
}

// Stand-in for DevExpress.Utils.ToolTipController (DevExpress is not served): a WinForms tool tip.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.Utils
{
  public partial class ToolTipController : ToolTip
  {
    public ToolTipController()
    {
    }

    public ToolTipController(IContainer container)
      : base(container)
    {
    }
  }
}

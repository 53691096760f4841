// Stand-in for DevExpress.Utils.Drawing.CheckObjectInfoArgs (DevExpress is not served): the check state drawn.
using System.Windows.Forms;

namespace DevExpress.Utils.Drawing
{
  public partial class CheckObjectInfoArgs
  {
    public CheckState CheckState { get; set; }
  }
}

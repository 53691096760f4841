// Stand-in for DevExpress.XtraEditors.XtraUserControl (DevExpress is not served): a plain WinForms user control.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
  public partial class XtraUserControl : UserControl
  {
  }
}

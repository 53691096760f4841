// Stand-in for DevExpress.XtraEditors.ListBoxControl (DevExpress is not served): a plain WinForms list box.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
  public class ListBoxControl : ListBox
  {
  }
}

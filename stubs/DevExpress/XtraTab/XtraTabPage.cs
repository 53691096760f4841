// Stand-in for DevExpress.XtraTab.XtraTabPage (DevExpress is not served): a WinForms tab page.
using System.Windows.Forms;

namespace DevExpress.XtraTab
{
  public partial class XtraTabPage : TabPage, IXtraTabPage
  {
  }
}

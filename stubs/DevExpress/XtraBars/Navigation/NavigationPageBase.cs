// Stand-in for DevExpress.XtraBars.Navigation.NavigationPageBase (DevExpress is not served): a page of a navigation frame.
using System.Windows.Forms;

namespace DevExpress.XtraBars.Navigation
{
  public class NavigationPageBase : Panel
  {
  }
}

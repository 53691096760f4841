// Stand-in for DevExpress.Utils.Layout.TablePanel (DevExpress is not served): a plain panel; callers only import its namespace.
using System.Windows.Forms;

namespace DevExpress.Utils.Layout
{
  public class TablePanel : Panel
  {
  }
}

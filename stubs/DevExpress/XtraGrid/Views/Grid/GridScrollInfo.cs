// Stand-in for the DevExpress grid view's scroll info (DevExpress is not served): the width of the vertical scroll bar.
using System.Windows.Forms;

namespace DevExpress.XtraGrid.Views.Grid
{
  public class GridScrollInfo
  {
    public int VScrollSize
    {
      get { return SystemInformation.VerticalScrollBarWidth; }
    }
  }
}

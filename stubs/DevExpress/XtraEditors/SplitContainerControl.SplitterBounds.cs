// Stand-in for DevExpress.XtraEditors.SplitContainerControl (DevExpress is not served): the splitter's bounds.
using System.Drawing;

namespace DevExpress.XtraEditors
{
  public partial class SplitContainerControl
  {
    public Rectangle SplitterBounds
    {
      get { return SplitterRectangle; }
    }
  }
}

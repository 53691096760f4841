// Stand-in for DevExpress.Utils.SuperToolTip (DevExpress is not served): the titles and texts of a rich tool tip.
using System.Collections.Generic;

namespace DevExpress.Utils
{
  public class SuperToolTip
  {
    private readonly List<ToolTipItem> items = new List<ToolTipItem>();

    public List<ToolTipItem> Items
    {
      get { return items; }
    }
  }
}

// Stand-in for DevExpress.XtraBars.BarManagerItems (DevExpress is not served): the items a manager holds.
using System.Collections.Generic;

namespace DevExpress.XtraBars
{
  public class BarManagerItems : List<BarItem>
  {
  }
}

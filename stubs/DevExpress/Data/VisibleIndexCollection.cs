// Stand-in for DevExpress.Data.VisibleIndexCollection (DevExpress is not served): the list-source indexes of the visible rows, up to the collection's maximum count.
using System.Collections.Generic;

namespace DevExpress.Data
{
  public class VisibleIndexCollection : List<int>
  {
    protected virtual int GetMaxCount()
    {
      return int.MaxValue;
    }
  }
}

// Stand-in for DevExpress.XtraGrid.Views.Base.GridColumnReadOnlyCollection (DevExpress is not served): the visible columns of a view in their order.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
  public class GridColumnReadOnlyCollection : ReadOnlyCollection<GridColumn>
  {
    public GridColumnReadOnlyCollection(IList<GridColumn> list) : base(new List<GridColumn>(list))
    {
    }
  }
}

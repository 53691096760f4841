// Stand-in for DevExpress.XtraGrid.GridControl (DevExpress is not served): the views the grid holds.
using System.Collections.Generic;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
  public partial class GridControl
  {
    public List<BaseView> ViewCollection { get; } = new List<BaseView>();
  }
}

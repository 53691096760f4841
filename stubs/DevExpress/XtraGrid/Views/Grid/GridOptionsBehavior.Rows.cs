// Stand-in for DevExpress.XtraGrid.Views.Grid.GridOptionsBehavior (DevExpress is not served): whether rows may be added or deleted.
using DevExpress.Utils;

namespace DevExpress.XtraGrid.Views.Grid
{
  public partial class GridOptionsBehavior
  {
    public DefaultBoolean AllowAddRows { get; set; }

    public DefaultBoolean AllowDeleteRows { get; set; }
  }
}

// Stand-in for DevExpress.XtraGrid.Menu.GridViewMenu (DevExpress is not served): fills the menu for a column.
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Menu
{
  public partial class GridViewMenu
  {
    public virtual void Init(GridColumn column)
    {
    }
  }
}

// Stand-in for DevExpress.XtraGrid.Menu.GridViewColumnMenu (DevExpress is not served): a grid view's column menu with its best-fit and customization items.
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Menu
{
  public class GridViewColumnMenu : GridViewMenu
  {
    public GridViewColumnMenu(GridView view) : base(view)
    {
    }

    public GridColumn Column { get; private set; }

    public override void Init(GridColumn column)
    {
      Column = column;
      Items.Clear();
      Items.Add(new DXMenuItem("Best Fit", (sender, e) => View.BestFitColumns()) { Tag = GridStringId.MenuColumnBestFit });
    }
  }
}

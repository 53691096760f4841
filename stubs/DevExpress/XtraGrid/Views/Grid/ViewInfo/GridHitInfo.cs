// Stand-in for DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo (DevExpress is not served): what is under a point of a grid view.
using System.Drawing;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
  public class GridHitInfo
  {
    public Point HitPoint { get; set; }

    public int RowHandle { get; set; } = GridControl.InvalidRowHandle;

    public GridColumn Column { get; set; }

    public bool InColumnPanel { get; set; }

    public bool InRow
    {
      get { return RowHandle != GridControl.InvalidRowHandle; }
    }

    public bool InRowCell
    {
      get { return InRow && Column != null; }
    }

    public bool InColumn
    {
      get { return InColumnPanel && Column != null; }
    }
  }
}

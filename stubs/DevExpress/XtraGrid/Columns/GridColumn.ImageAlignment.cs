// Stand-in for DevExpress.XtraGrid.Columns.GridColumn (DevExpress is not served): where the header's image stands.
using System.Drawing;

namespace DevExpress.XtraGrid.Columns
{
  public partial class GridColumn
  {
    public StringAlignment ImageAlignment { get; set; }
  }
}

// Stand-in for DevExpress.XtraGrid.Columns.GridColumn (DevExpress is not served): the column's anchoring, its tag and the width its header needs.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraGrid.Columns
{
  public partial class GridColumn
  {
    public FixedStyle Fixed { get; set; }

    public object Tag { get; set; }

    public int GetHeaderBestWidth()
    {
      return TextRenderer.MeasureText(Caption ?? string.Empty, Control.DefaultFont).Width + 10;
    }
  }
}

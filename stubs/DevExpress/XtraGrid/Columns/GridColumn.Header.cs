// Stand-in for DevExpress.XtraGrid.Columns.GridColumn (DevExpress is not served): the header's appearance and the column's maximum width.
using DevExpress.Utils;

namespace DevExpress.XtraGrid.Columns
{
  public partial class GridColumn
  {
    public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();

    public int MaxWidth { get; set; }
  }
}

// Stand-in for DevExpress.XtraGrid.Columns.GridColumn (DevExpress is not served): the width a visible column takes.
namespace DevExpress.XtraGrid.Columns
{
  public partial class GridColumn
  {
    public int VisibleWidth
    {
      get { return Visible ? Width : 0; }
    }
  }
}

// Stand-in for DevExpress.XtraGrid.Views.Grid.GridView (DevExpress is not served): a row drawn again after its values changed.
namespace DevExpress.XtraGrid.Views.Grid
{
  public partial class GridView
  {
    public void RefreshRow(int rowHandle)
    {
      InvalidateRow(rowHandle);
    }
  }
}

// Stand-in for DevExpress.XtraGrid.GridControl (DevExpress is not served): locking the main view while its data changes.
namespace DevExpress.XtraGrid
{
  public partial class GridControl
  {
    public void BeginUpdate()
    {
      MainView.BeginUpdate();
    }

    public void EndUpdate()
    {
      MainView.EndUpdate();
    }
  }
}

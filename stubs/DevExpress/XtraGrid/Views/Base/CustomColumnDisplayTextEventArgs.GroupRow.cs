// Stand-in for DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs's group row (DevExpress is not served): this grid shows no group rows, so the text asked for is a cell's.
namespace DevExpress.XtraGrid.Views.Base
{
  public partial class CustomColumnDisplayTextEventArgs
  {
    public bool IsForGroupRow
    {
      get { return false; }
    }

    public int GroupRowHandle
    {
      get { return RowHandle; }
    }
  }
}

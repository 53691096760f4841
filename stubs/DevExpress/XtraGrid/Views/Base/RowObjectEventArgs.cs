// Stand-in for DevExpress.XtraGrid.Views.Base.RowObjectEventArgs (DevExpress is not served): the row a view event is about.
namespace DevExpress.XtraGrid.Views.Base
{
  public delegate void RowObjectEventHandler(object sender, RowObjectEventArgs e);

  public class RowObjectEventArgs : System.EventArgs
  {
    public RowObjectEventArgs(int rowHandle, object row)
    {
      RowHandle = rowHandle;
      Row = row;
    }

    public int RowHandle { get; private set; }

    public object Row { get; private set; }
  }
}

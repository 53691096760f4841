// Stand-in for DevExpress.XtraGrid.Views.Base.RowEventArgs (DevExpress is not served): the row handle of a row event, such as a group row collapsed or expanded.
using System;

namespace DevExpress.XtraGrid.Views.Base
{
  public delegate void RowEventHandler(object sender, RowEventArgs e);

  public class RowEventArgs : EventArgs
  {
    public RowEventArgs(int rowHandle)
    {
      RowHandle = rowHandle;
    }

    public int RowHandle { get; private set; }
  }
}

// Stand-in for DevExpress.XtraEditors.Controls.ItemCheckEventArgs (DevExpress is not served): the item of a checked list box whose check state changed.
using System;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Controls
{
  public delegate void ItemCheckEventHandler(object sender, ItemCheckEventArgs e);

  public class ItemCheckEventArgs : EventArgs
  {
    public ItemCheckEventArgs(int index, CheckState state)
    {
      Index = index;
      State = state;
    }

    public int Index { get; private set; }

    public CheckState State { get; private set; }
  }
}

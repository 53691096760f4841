// Stand-in for DevExpress.XtraEditors.Controls.ComboBoxItemCollection.BeginUpdate/EndUpdate (DevExpress is not served): a WinForms combo box's items need no batching.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
  public static class ComboBoxItemCollectionUpdate
  {
    public static void BeginUpdate(this ComboBox.ObjectCollection items)
    {
    }

    public static void EndUpdate(this ComboBox.ObjectCollection items)
    {
    }
  }
}

// Stand-in for DevExpress.XtraEditors.CheckedListBoxItem (DevExpress is not served): the item's check state in its list box.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
  public partial class CheckedListBoxItem
  {
    internal CheckedListBoxControl Owner { get; set; }

    public CheckState CheckState
    {
      get
      {
        int index = Owner != null ? Owner.Items.IndexOf(this) : -1;
        return index >= 0 ? Owner.GetItemCheckState(index) : CheckState.Unchecked;
      }
    }
  }
}

// Stand-in for DevExpress.XtraEditors.BaseCheckedListBoxControl (DevExpress is not served): the checked list box base with its value items.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
  public abstract class BaseCheckedListBoxControl : CheckedListBox
  {
    public new abstract CheckedListBoxItemCollection Items { get; }

    internal ObjectCollection BaseItems
    {
      get { return base.Items; }
    }
  }
}

// Stand-in for DevExpress.XtraEditors.ComboBoxEdit (DevExpress is not served): an index outside the items selects nothing instead of failing.
namespace DevExpress.XtraEditors
{
  public partial class ComboBoxEdit
  {
    public new int SelectedIndex
    {
      get { return base.SelectedIndex; }
      set { base.SelectedIndex = value >= 0 && value < Items.Count ? value : -1; }
    }
  }
}

// Stand-in for DevExpress.XtraEditors.MRUEdit (DevExpress is not served): a ComboBoxEdit of recently used entries.
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
  public class MRUEdit : ComboBoxEdit
  {
    public override string EditorTypeName
    {
      get { return "MRUEdit"; }
    }

    public new RepositoryItemMRUEdit Properties
    {
      get { return (RepositoryItemMRUEdit)base.Properties; }
    }

    protected override RepositoryItemComboBox CreateProperties()
    {
      return new RepositoryItemMRUEdit();
    }
  }
}

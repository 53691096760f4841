// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemComboBox (DevExpress is not served): the items of a combo box editor (its own when the item stands alone).
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Repository
{
  public class RepositoryItemComboBox : RepositoryItemButtonEdit
  {
    private ComboBox standalone;

    public ComboBox.ObjectCollection Items
    {
      get
      {
        ComboBox owner = ((RepositoryItem)this).OwnerEdit as ComboBox;
        if (owner != null)
          return owner.Items;
        return (standalone ?? (standalone = new ComboBox())).Items;
      }
    }
  }
}

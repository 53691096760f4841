// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox.Items (DevExpress is not served): its items as image combo box items.
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
  public partial class RepositoryItemImageComboBox
  {
    public new ImageComboBoxItemCollection Items
    {
      get { return new ImageComboBoxItemCollection(base.Items); }
    }
  }
}

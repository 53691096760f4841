// Stand-in for DevExpress.XtraEditors.ImageComboBoxEdit (DevExpress is not served): a ComboBoxEdit whose items may carry images.
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
  public partial class ImageComboBoxEdit : ComboBoxEdit
  {
    public override string EditorTypeName
    {
      get { return "ImageComboBoxEdit"; }
    }

    public new RepositoryItemImageComboBox Properties
    {
      get { return (RepositoryItemImageComboBox)base.Properties; }
    }

    protected override RepositoryItemComboBox CreateProperties()
    {
      return new RepositoryItemImageComboBox();
    }
  }
}

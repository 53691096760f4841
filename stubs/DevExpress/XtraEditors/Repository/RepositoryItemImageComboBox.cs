// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox (DevExpress is not served): the settings of an image combo box editor.
namespace DevExpress.XtraEditors.Repository
{
  public partial class RepositoryItemImageComboBox : RepositoryItemComboBox
  {
    public object SmallImages { get; set; }
  }
}

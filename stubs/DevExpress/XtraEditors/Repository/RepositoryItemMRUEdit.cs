// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemMRUEdit (DevExpress is not served): the settings of a most-recently-used editor.
namespace DevExpress.XtraEditors.Repository
{
  public class RepositoryItemMRUEdit : RepositoryItemComboBox
  {
  }
}

// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit (DevExpress is not served): the settings of a memo editor.
namespace DevExpress.XtraEditors.Repository
{
  public class RepositoryItemMemoEdit : RepositoryItemTextEdit
  {
  }
}

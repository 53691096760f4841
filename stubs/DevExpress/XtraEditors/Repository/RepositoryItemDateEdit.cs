// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemDateEdit (DevExpress is not served): the settings of a date editor.
namespace DevExpress.XtraEditors.Repository
{
  public class RepositoryItemDateEdit : RepositoryItemButtonEdit
  {
  }
}

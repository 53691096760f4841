// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit (DevExpress is not served): the settings of a time editor.
namespace DevExpress.XtraEditors.Repository
{
  public class RepositoryItemTimeEdit : RepositoryItemButtonEdit
  {
  }
}

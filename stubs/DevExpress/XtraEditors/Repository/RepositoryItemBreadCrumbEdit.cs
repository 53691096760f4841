// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemBreadCrumbEdit (DevExpress is not served): the settings of a breadcrumb editor.
namespace DevExpress.XtraEditors.Repository
{
  public class RepositoryItemBreadCrumbEdit : RepositoryItemButtonEdit
  {
  }
}

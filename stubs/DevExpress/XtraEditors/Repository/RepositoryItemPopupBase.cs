// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemPopupBase (DevExpress is not served): settings of an editor with a drop-down, the button that opens it.
namespace DevExpress.XtraEditors.Repository
{
  public class RepositoryItemPopupBase : RepositoryItemButtonEdit
  {
    public int ActionButtonIndex { get; set; }
  }
}

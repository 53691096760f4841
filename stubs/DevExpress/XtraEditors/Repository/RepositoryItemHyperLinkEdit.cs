// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit (DevExpress is not served): the caption a hyperlink editor shows for its link.
namespace DevExpress.XtraEditors.Repository
{
  public class RepositoryItemHyperLinkEdit : RepositoryItemButtonEdit
  {
    private string caption;

    public string Caption
    {
      get { return caption; }
      set { Set(ref caption, value); }
    }
  }
}

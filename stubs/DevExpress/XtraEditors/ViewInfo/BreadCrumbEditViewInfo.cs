// Stand-in for DevExpress.XtraEditors.ViewInfo.BreadCrumbEditViewInfo (DevExpress is not served): the view info of a breadcrumb editor.
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.ViewInfo
{
  public class BreadCrumbEditViewInfo : ButtonEditViewInfo
  {
    public BreadCrumbEditViewInfo(RepositoryItem item)
      : base(item)
    {
    }
  }
}

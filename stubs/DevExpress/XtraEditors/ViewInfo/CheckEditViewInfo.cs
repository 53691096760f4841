// Stand-in for DevExpress.XtraEditors.ViewInfo.CheckEditViewInfo (DevExpress is not served): the view info of a check editor.
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.ViewInfo
{
  public class CheckEditViewInfo : BaseEditViewInfo
  {
    public CheckEditViewInfo(RepositoryItem item)
      : base(item)
    {
    }
  }
}

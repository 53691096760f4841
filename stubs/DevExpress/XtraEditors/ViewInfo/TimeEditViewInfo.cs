// Stand-in for DevExpress.XtraEditors.ViewInfo.TimeEditViewInfo (DevExpress is not served): the view info of a time editor.
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.ViewInfo
{
  public class TimeEditViewInfo : BaseSpinEditViewInfo
  {
    public TimeEditViewInfo(RepositoryItem item)
      : base(item)
    {
    }
  }
}

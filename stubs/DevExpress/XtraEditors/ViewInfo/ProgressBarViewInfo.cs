// Stand-in for DevExpress.XtraEditors.ViewInfo.ProgressBarViewInfo (DevExpress is not served): a progress bar's value-change animation switch.
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.ViewInfo
{
  public class ProgressBarViewInfo : BaseEditViewInfo
  {
    public ProgressBarViewInfo(RepositoryItem item)
      : base(item)
    {
    }

    protected virtual bool SupportValueChangeAnimation
    {
      get { return false; }
    }

    protected void StopValueChangeAnimation()
    {
    }
  }
}

// Stand-in for DevExpress.XtraEditors.ViewInfo.BaseSpinEditViewInfo (DevExpress is not served): the view info of a spin editor.
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.ViewInfo
{
  public class BaseSpinEditViewInfo : ButtonEditViewInfo
  {
    public BaseSpinEditViewInfo(RepositoryItem item)
      : base(item)
    {
    }
  }
}

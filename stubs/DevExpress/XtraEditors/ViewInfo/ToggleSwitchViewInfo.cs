// Stand-in for DevExpress.XtraEditors.ViewInfo.ToggleSwitchViewInfo (DevExpress is not served): the check properties and check painter of a toggle switch.
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.ViewInfo
{
  public class ToggleSwitchViewInfo : CheckEditViewInfo
  {
    public ToggleSwitchViewInfo(RepositoryItem item)
      : base(item)
    {
    }

    protected virtual void UpdateCheckProperties(BaseCheckObjectInfoArgs e)
    {
    }

    protected virtual BaseCheckObjectPainter CreateCheckPainter()
    {
      return new BaseCheckObjectPainter();
    }
  }
}

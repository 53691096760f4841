// Stand-in for DevExpress.XtraEditors.BaseStyleControl (DevExpress is not served): a BaseControl with an appearance and a view info.
using DevExpress.Utils;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors
{
  public class BaseStyleControl : BaseControl
  {
    private readonly AppearanceObject appearance = new AppearanceObject();
    private BaseStyleControlViewInfo viewInfo;

    public AppearanceObject Appearance
    {
      get { return appearance; }
    }

    protected internal BaseStyleControlViewInfo ViewInfo
    {
      get { return viewInfo ?? (viewInfo = CreateViewInfo()); }
    }

    protected virtual BaseStyleControlViewInfo CreateViewInfo()
    {
      return new BaseStyleControlViewInfo(this);
    }
  }
}

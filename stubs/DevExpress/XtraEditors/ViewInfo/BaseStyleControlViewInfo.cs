// Stand-in for DevExpress.XtraEditors.ViewInfo.BaseStyleControlViewInfo (DevExpress is not served): a control's layout and paint appearance.
using DevExpress.Utils;

namespace DevExpress.XtraEditors.ViewInfo
{
  public class BaseStyleControlViewInfo
  {
    private readonly AppearanceObject paintAppearance = new AppearanceObject();

    public BaseStyleControlViewInfo(BaseStyleControl owner)
    {
      OwnerControl = owner;
    }

    public BaseStyleControl OwnerControl { get; private set; }

    public AppearanceObject PaintAppearance
    {
      get { return paintAppearance; }
    }
  }
}

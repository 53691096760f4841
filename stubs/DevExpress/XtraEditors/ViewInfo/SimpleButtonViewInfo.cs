// Stand-in for DevExpress.XtraEditors.ViewInfo.SimpleButtonViewInfo (DevExpress is not served): the width a button's text may wrap to when its best size is taken.
namespace DevExpress.XtraEditors.ViewInfo
{
  public class SimpleButtonViewInfo : BaseStyleControlViewInfo
  {
    public SimpleButtonViewInfo(SimpleButton owner)
      : base(owner)
    {
    }

    internal int MaxTextWidth { get; private set; }

    protected void SetMaxTextWidth(int width)
    {
      MaxTextWidth = width;
    }
  }
}

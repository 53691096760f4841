// Stand-in for DevExpress.Utils.Drawing.SkinToggleObjectPainter (DevExpress is not served): the skinned toggle-switch painter.
using DevExpress.Skins;

namespace DevExpress.Utils.Drawing
{
  public class SkinToggleObjectPainter : BaseCheckObjectPainter
  {
    public SkinToggleObjectPainter(ISkinProvider provider)
    {
      Provider = provider;
    }

    public ISkinProvider Provider { get; private set; }

    protected virtual double PercentRatio
    {
      get { return 0.5; }
    }
  }
}

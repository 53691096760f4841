using DevExpress.XtraEditors.ViewInfo;

namespace Devart.Shell.UI.XtraEditors.ViewInfo
{
  /// <summary>
  /// Represents the <see cref="DSimpleButton"/> view information.
  /// </summary>
  /// <seealso cref="DevExpress.XtraEditors.ViewInfo.SimpleButtonViewInfo" />
  public class DSimpleButtonViewInfo
    : SimpleButtonViewInfo
  {
    public DSimpleButtonViewInfo(DSimpleButton owner)
      : base(owner)
    {
    }

    /// <inheritdoc />
    protected internal new void SetMaxTextWidth(int width)
    {
      base.SetMaxTextWidth(width);
    }
  }
}

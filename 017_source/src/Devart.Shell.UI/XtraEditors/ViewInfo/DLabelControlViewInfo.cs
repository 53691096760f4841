using DevExpress.Utils.Text;
using DevExpress.XtraEditors.ViewInfo;

namespace Devart.Shell.UI.XtraEditors.ViewInfo
{
  /// <summary>
  /// Implements the <see cref="DevExpress.XtraEditors.ViewInfo.LabelControlViewInfo"/> class.
  /// </summary>
  public class DLabelControlViewInfo
    : LabelControlViewInfo
  {
    public DLabelControlViewInfo(DLabelControl linkLabelControl)
      : base(linkLabelControl)
    {
    }

    /// <summary>
    /// Gets the calculated string info.
    /// </summary>
    protected internal new StringInfo StringInfo
    {
      get { return base.StringInfo; }
    }
  }
}

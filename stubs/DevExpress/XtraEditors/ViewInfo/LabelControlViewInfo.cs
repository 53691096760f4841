// Stand-in for DevExpress.XtraEditors.ViewInfo.LabelControlViewInfo (DevExpress is not served): a label's image bounds, line points and text blocks.
using System.Drawing;
using DevExpress.Utils.Text;
using DevExpress.XtraEditors.Drawing;

namespace DevExpress.XtraEditors.ViewInfo
{
  public class LabelControlViewInfo : BaseStyleControlViewInfo
  {
    private readonly Point[] line1 = new Point[2];
    private readonly Point[] line2 = new Point[2];
    private readonly LabelControlObjectInfoArgs labelInfoArgs = new LabelControlObjectInfoArgs();

    public LabelControlViewInfo(BaseStyleControl owner)
      : base(owner)
    {
    }

    public new LabelControl OwnerControl
    {
      get { return (LabelControl)base.OwnerControl; }
    }

    public Point[] Line1
    {
      get { return line1; }
    }

    public Point[] Line2
    {
      get { return line2; }
    }

    public Rectangle PaddedRect
    {
      get { return OwnerControl.DisplayRectangle; }
    }

    public bool EmptyLabel
    {
      get { return string.IsNullOrEmpty(OwnerControl.Text); }
    }

    protected LabelControlObjectInfoArgs LabelInfoArgs
    {
      get { return labelInfoArgs; }
    }

    protected StringInfo StringInfo { get; set; }

    protected virtual void CalcContentRect(Rectangle bounds)
    {
    }
  }
}

// Stand-in for DevExpress.XtraEditors.ViewInfo.BaseEditViewInfo (DevExpress is not served): the editor's error icon and its text, the background fill, the layout pass.
using System.Drawing;

namespace DevExpress.XtraEditors.ViewInfo
{
  public partial class BaseEditViewInfo
  {
    public virtual string ErrorIconText { get; set; }

    public bool ShowErrorIcon { get; set; }

    public bool FillBackground { get; set; }

    public Image ErrorIcon { get; set; }

    public void CalcViewInfo(Graphics g)
    {
    }
  }
}

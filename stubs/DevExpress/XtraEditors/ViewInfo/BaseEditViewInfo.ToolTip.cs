// Stand-in for DevExpress.XtraEditors.ViewInfo.BaseEditViewInfo (DevExpress is not served): the tool tip at a point, the client-area layout pass and disposal; cells here lay out and free nothing.
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.ViewInfo
{
  public partial class BaseEditViewInfo
  {
    protected Size fErrorIconSize;

    public AppearanceObject Appearance
    {
      get { return Item.Appearance; }
    }

    public virtual ToolTipControlInfo GetToolTipInfo(Point p)
    {
      return new ToolTipControlInfo(EditValue, DisplayText, null);
    }

    protected virtual void CalcClientRect(Rectangle r)
    {
    }

    public virtual void Dispose()
    {
    }
  }
}

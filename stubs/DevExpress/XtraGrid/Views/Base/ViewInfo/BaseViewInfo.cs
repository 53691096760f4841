// Stand-in for DevExpress.XtraGrid.Views.Base.ViewInfo.BaseViewInfo (DevExpress is not served): the layout of a view, from its grid control's client area.
using System.Drawing;

namespace DevExpress.XtraGrid.Views.Base.ViewInfo
{
  public class BaseViewInfo
  {
    public BaseViewInfo(BaseView view)
    {
      View = view;
    }

    public BaseView View { get; private set; }

    public bool IsReady
    {
      get { return View.GridControl != null; }
    }

    public Rectangle ClientBounds
    {
      get { return View.GridControl != null ? View.GridControl.ClientRectangle : Rectangle.Empty; }
    }
  }
}

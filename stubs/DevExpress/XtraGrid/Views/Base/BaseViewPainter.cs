// Stand-in for DevExpress.XtraGrid.Views.Base.BaseViewPainter (DevExpress is not served): draws over a view; the rows themselves are drawn by the grid control.
using DevExpress.XtraGrid.Drawing;

namespace DevExpress.XtraGrid.Views.Base
{
  public class BaseViewPainter
  {
    public BaseViewPainter(BaseView view)
    {
      BaseView = view;
    }

    public BaseView BaseView { get; private set; }

    public virtual void Draw(ViewDrawArgs e)
    {
    }
  }
}

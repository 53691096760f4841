// Stand-in for DevExpress.XtraGrid.Registrator.BaseInfoRegistrator (DevExpress is not served): creates a view kind, its view info and painter.
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;

namespace DevExpress.XtraGrid.Registrator
{
  public abstract class BaseInfoRegistrator
  {
    public abstract string ViewName { get; }

    public abstract BaseView CreateView(GridControl grid);

    public abstract BaseViewInfo CreateViewInfo(BaseView view);

    public abstract BaseViewPainter CreatePainter(BaseView view);
  }
}

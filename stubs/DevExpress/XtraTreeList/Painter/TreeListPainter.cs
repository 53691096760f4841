// Stand-in for DevExpress.XtraTreeList.Painter.TreeListPainter (DevExpress is not served): draws over a tree list; the nodes are drawn by the tree view.
using DevExpress.Utils.Drawing;
using DevExpress.XtraTreeList.ViewInfo;

namespace DevExpress.XtraTreeList.Painter
{
  public class TreeListPainter
  {
    public void Draw(TreeListViewInfo viewInfo, GraphicsCache cache)
    {
      DoDrawCore(viewInfo, cache);
    }

    protected virtual void DoDrawCore(TreeListViewInfo viewInfo, GraphicsCache cache)
    {
    }
  }
}

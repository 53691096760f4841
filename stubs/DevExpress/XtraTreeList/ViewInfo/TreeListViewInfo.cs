// Stand-in for DevExpress.XtraTreeList.ViewInfo.TreeListViewInfo (DevExpress is not served): the layout and appearance of a tree list taken from the control.
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraTreeList.ViewInfo
{
  public class TreeListViewInfo
  {
    private readonly TreeListAppearances paintAppearance = new TreeListAppearances();
    private readonly TreeListViewRects viewRects;
    private readonly RowInfo autoFilterRowInfo = new RowInfo();

    public TreeListViewInfo(TreeList treeList)
    {
      TreeList = treeList;
      viewRects = new TreeListViewRects(treeList);
    }

    public TreeList TreeList { get; private set; }

    public TreeListAppearances PaintAppearance
    {
      get { return paintAppearance; }
    }

    public TreeListViewRects ViewRects
    {
      get { return viewRects; }
    }

    public int ColumnPanelHeight
    {
      get { return 0; }
    }

    public RowInfo AutoFilterRowInfo
    {
      get { return autoFilterRowInfo; }
    }
  }

  public class TreeListViewRects
  {
    private readonly TreeList treeList;

    public TreeListViewRects(TreeList treeList)
    {
      this.treeList = treeList;
    }

    public Rectangle Client
    {
      get { return treeList.ClientRectangle; }
    }
  }

  public class TreeListAppearances
  {
    private readonly AppearanceObject row = new AppearanceObject { Font = System.Windows.Forms.Control.DefaultFont };

    public AppearanceObject Row
    {
      get { return row; }
    }
  }

  public class RowInfo
  {
    public Rectangle Bounds { get; set; }
  }

  public class CellInfo
  {
    public CellInfo(Nodes.TreeListNode node, Columns.TreeListColumn column)
    {
      Node = node;
      Column = column;
    }

    public Nodes.TreeListNode Node { get; private set; }

    public Columns.TreeListColumn Column { get; private set; }
  }
}

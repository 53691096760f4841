// Stand-in for DevExpress.XtraTreeList.TreeListHitInfo (DevExpress is not served): the node under a point of a tree list.
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
  public enum HitInfoType
  {
    None,
    Row,
    Cell,
    Button,
    Empty
  }

  public class TreeListHitInfo
  {
    public HitInfoType HitInfoType { get; set; }

    public TreeListNode Node { get; set; }
  }
}

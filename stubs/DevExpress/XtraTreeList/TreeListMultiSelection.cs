// Stand-in for DevExpress.XtraTreeList.TreeListMultiSelection (DevExpress is not served): the selected nodes of a tree list.
using System.Collections.ObjectModel;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
  public class TreeListMultiSelection : Collection<TreeListNode>
  {
    public void Set(TreeListNode node)
    {
      Clear();
      if (node != null)
        Add(node);
    }
  }
}

// Stand-in for DevExpress.XtraTreeList.Nodes.TreeListNodes (DevExpress is not served): the child nodes of a tree list or node.
using System.Collections.ObjectModel;

namespace DevExpress.XtraTreeList.Nodes
{
  public class TreeListNodes : Collection<TreeListNode>
  {
    public TreeListNodes(TreeList treeList, TreeListNode parentNode)
    {
      this.treeList = treeList;
      ParentNode = parentNode;
    }

    private readonly TreeList treeList;

    public TreeList TreeList
    {
      get { return treeList ?? (ParentNode != null ? ParentNode.TreeList : null); }
    }

    public TreeListNode ParentNode { get; private set; }

    protected override void InsertItem(int index, TreeListNode item)
    {
      base.InsertItem(index, item);
      item.Owner = this;
    }

    public TreeListNode FirstNode
    {
      get { return Count > 0 ? this[0] : null; }
    }
  }
}

// Stand-in for DevExpress.XtraTreeList.Nodes.Operations.TreeListNodesIterator (DevExpress is not served): runs an operation on every node of a tree list.
using System;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.Nodes.Operations
{
  public class TreeListNodesIterator
  {
    private readonly TreeList treeList;

    public TreeListNodesIterator(TreeList treeList)
    {
      this.treeList = treeList;
    }

    public void DoOperation(Action<TreeListNode> operation)
    {
      DoOperation(treeList.Nodes, operation);
    }

    private static void DoOperation(TreeListNodes nodes, Action<TreeListNode> operation)
    {
      foreach (TreeListNode node in nodes)
      {
        operation(node);
        DoOperation(node.Nodes, operation);
      }
    }
  }
}

// Stand-in for the DevExpress.XtraTreeList event arguments (DevExpress is not served): state and select images of a node, a node cell drawn by the program's code.
using System;
using System.Drawing;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
  public delegate void GetStateImageEventHandler(object sender, GetStateImageEventArgs e);

  public delegate void GetSelectImageEventHandler(object sender, GetSelectImageEventArgs e);

  public delegate void CustomDrawNodeCellEventHandler(object sender, CustomDrawNodeCellEventArgs e);

  public class NodeImageEventArgs : EventArgs
  {
    public NodeImageEventArgs(TreeListNode node)
    {
      Node = node;
      NodeImageIndex = -1;
    }

    public TreeListNode Node { get; private set; }

    public int NodeImageIndex { get; set; }
  }

  public class GetStateImageEventArgs : NodeImageEventArgs
  {
    public GetStateImageEventArgs(TreeListNode node) : base(node)
    {
    }
  }

  public class GetSelectImageEventArgs : NodeImageEventArgs
  {
    public GetSelectImageEventArgs(TreeListNode node) : base(node)
    {
    }
  }

  public class CustomDrawNodeCellEventArgs : EventArgs
  {
    public CustomDrawNodeCellEventArgs(Graphics graphics, TreeListNode node, TreeListColumn column, string cellText, BaseEditViewInfo editViewInfo)
    {
      Graphics = graphics;
      Node = node;
      Column = column;
      CellText = cellText;
      EditViewInfo = editViewInfo;
    }

    public Graphics Graphics { get; private set; }

    public TreeListNode Node { get; private set; }

    public TreeListColumn Column { get; private set; }

    public string CellText { get; set; }

    public BaseEditViewInfo EditViewInfo { get; private set; }

    public bool Handled { get; set; }
  }
}

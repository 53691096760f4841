// Stand-in for DevExpress.XtraTreeList.Nodes.TreeListNode (DevExpress is not served): a tree list node over a data item, with child nodes, visibility (filtering) and expansion.
using System;
using System.ComponentModel;
using System.Globalization;
using DevExpress.XtraTreeList.Columns;

namespace DevExpress.XtraTreeList.Nodes
{
  public class TreeListNode
  {
    private readonly TreeListNodes nodes;
    private bool visible = true;

    public TreeListNode()
    {
      nodes = new TreeListNodes(null, this);
    }

    protected internal TreeListNode(int id, TreeListNodes owner)
    {
      Id = id;
      Owner = owner;
      nodes = new TreeListNodes(null, this);
    }

    public int Id { get; private set; }

    public TreeListNodes Owner { get; internal set; }

    public TreeListNodes Nodes
    {
      get { return nodes; }
    }

    public TreeListNode ParentNode
    {
      get { return Owner != null ? Owner.ParentNode : null; }
    }

    public TreeList TreeList
    {
      get { return Owner != null ? Owner.TreeList : null; }
    }

    public bool HasChildren
    {
      get { return nodes.Count > 0; }
    }

    public virtual bool Visible
    {
      get { return visible; }
      set { visible = value; }
    }

    public bool Expanded { get; set; }

    public object Tag { get; set; }

    internal object DataItem { get; set; }

    public object GetValue(TreeListColumn column)
    {
      TreeList list = TreeList;
      return list != null ? list.GetNodeValue(this, column) : null;
    }

    public string GetDisplayText(TreeListColumn column)
    {
      object value = GetValue(column);
      if (column == null && value == null && DataItem != null)
        return Convert.ToString(DataItem, CultureInfo.CurrentCulture);
      return value == null || value is DBNull ? string.Empty : Convert.ToString(value, CultureInfo.CurrentCulture);
    }
  }
}

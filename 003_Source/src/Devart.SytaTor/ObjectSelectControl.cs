using System;
using System.Collections;
using System.Windows.Forms;
using Devart.Shell;

namespace Devart.SytaTor
{
  public class ObjectSelectControl : UserControl
  {
    private readonly Label header = new Label();
    private readonly TreeView tree = new TreeView();
    private readonly Hashtable selectedObjects = new Hashtable();
    private IHierarchy hierarchy;
    private string leftText;
    private string rightText;
    private bool loading;

    public ObjectSelectControl()
    {
      header.Dock = DockStyle.Top;
      header.Height = 18;
      tree.Dock = DockStyle.Fill;
      tree.CheckBoxes = true;
      tree.BeforeExpand += Tree_BeforeExpand;
      tree.AfterCheck += Tree_AfterCheck;
      Controls.Add(tree);
      Controls.Add(header);
    }

    public event EventHandler Lock;

    public event EventHandler Unlock;

    public event EventHandler SelectedObjectsChanged;

    public string LeftText
    {
      get { return leftText; }
      set
      {
        leftText = value;
        header.Text = leftText + " / " + rightText;
      }
    }

    public string RightText
    {
      get { return rightText; }
      set
      {
        rightText = value;
        header.Text = leftText + " / " + rightText;
      }
    }

    public bool ShowHeader
    {
      get { return header.Visible; }
      set { header.Visible = value; }
    }

    public bool UseFullName { get; set; }

    public Func<Devart.SytaTor.DbObjects.IDbObject, string> GetObjectNameFunc { get; set; }

    public Hashtable SelectedObjects
    {
      get { return selectedObjects; }
    }

    public int SelectedObjectsCount
    {
      get
      {
        int count = 0;
        foreach (SortedList objects in selectedObjects.Values)
          count += objects.Count;
        return count;
      }
    }

    public void InitializeTree(IHierarchy hierarchy)
    {
      if (this.hierarchy != null)
        this.hierarchy.Refreshed -= Hierarchy_Refreshed;
      this.hierarchy = hierarchy;
      hierarchy.Refreshed += Hierarchy_Refreshed;
      LoadNodes(tree.Nodes, null);
    }

    public void StopRefresh(bool wait)
    {
      if (hierarchy != null && hierarchy.IsRefreshing)
        hierarchy.StopRefresh();
    }

    public void ExpandNodeByPath(string path)
    {
      foreach (TreeNode node in tree.Nodes)
      {
        if (node.Text == path)
        {
          node.Expand();
          tree.SelectedNode = node;
        }
      }
    }

    public void ClearObjects()
    {
      tree.Nodes.Clear();
      selectedObjects.Clear();
      OnSelectedObjectsChanged();
    }

    private void LoadNodes(TreeNodeCollection nodes, INode parent)
    {
      if (Lock != null)
        Lock(this, EventArgs.Empty);
      loading = true;
      try
      {
        nodes.Clear();
        foreach (INode node in hierarchy.GetChildren(parent))
        {
          TreeNode treeNode = nodes.Add(GetObjectNameFunc != null && node.NodeObject is Devart.SytaTor.DbObjects.IDbObject ? GetObjectNameFunc((Devart.SytaTor.DbObjects.IDbObject)node.NodeObject) : node.Text);
          treeNode.Tag = node;
          if (!(node is Devart.Shell.Common.Node) || !((Devart.Shell.Common.Node)node).IsAlwaysLeaf)
            treeNode.Nodes.Add(string.Empty);
        }
      }
      finally
      {
        loading = false;
        if (Unlock != null)
          Unlock(this, EventArgs.Empty);
      }
    }

    private void Hierarchy_Refreshed(object sender, EventArgs e)
    {
      if (loading)
        return;
      if (InvokeRequired)
        BeginInvoke(new MethodInvoker(() => LoadNodes(tree.Nodes, null)));
      else
        LoadNodes(tree.Nodes, null);
    }

    private void Tree_BeforeExpand(object sender, TreeViewCancelEventArgs e)
    {
      if (e.Node.Nodes.Count == 1 && e.Node.Nodes[0].Tag == null)
        LoadNodes(e.Node.Nodes, (INode)e.Node.Tag);
    }

    private void Tree_AfterCheck(object sender, TreeViewEventArgs e)
    {
      string key = e.Node.Parent != null ? e.Node.Parent.Text : string.Empty;
      SortedList objects = (SortedList)selectedObjects[key];
      if (e.Node.Checked)
      {
        if (objects == null)
          selectedObjects[key] = objects = new SortedList();
        objects[e.Node.Text] = e.Node.Tag;
      }
      else if (objects != null)
      {
        objects.Remove(e.Node.Text);
        if (objects.Count == 0)
          selectedObjects.Remove(key);
      }
      OnSelectedObjectsChanged();
    }

    private void OnSelectedObjectsChanged()
    {
      if (SelectedObjectsChanged != null)
        SelectedObjectsChanged(this, EventArgs.Empty);
    }
  }
}

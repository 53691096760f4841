// Stand-in for DevExpress.XtraTreeList.TreeList (DevExpress is not served): a WinForms tree view of the data source's items (KeyFieldName/ParentFieldName hierarchy), the first visible column's text per node, with a find filter that hides nodes whose branch has no match.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Accessibility;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;
using DevExpress.XtraTreeList.Painter;
using DevExpress.XtraTreeList.ViewInfo;

namespace DevExpress.XtraTreeList
{
  public class TreeList : TreeView, ISupportInitialize
  {
    private readonly TreeListOptionsBehavior optionsBehavior = new TreeListOptionsBehavior();
    private readonly TreeListOptionsFind optionsFind = new TreeListOptionsFind();
    private readonly TreeListOptionsNavigation optionsNavigation = new TreeListOptionsNavigation();
    private readonly TreeListOptionsFilter optionsFilter = new TreeListOptionsFilter();
    private readonly TreeListOptionsSelection optionsSelection = new TreeListOptionsSelection();
    private readonly TreeListOptionsView optionsView = new TreeListOptionsView();
    private readonly TreeListColumnCollection columns = new TreeListColumnCollection();
    private readonly TreeListMultiSelection selection = new TreeListMultiSelection();
    private readonly TreeListNodes nodes;
    private readonly Dictionary<TreeListNode, TreeNode> viewNodes = new Dictionary<TreeListNode, TreeNode>();
    private TreeListViewInfo viewInfo;
    private TreeListPainter painter;
    private PropertyDescriptorCollection properties;
    private object dataSource;
    private string findFilterText = string.Empty;
    private int nextId;
    private int syncLock;

    public event GetStateImageEventHandler GetStateImage;

    public event GetSelectImageEventHandler GetSelectImage;

    public event CustomDrawNodeCellEventHandler CustomDrawNodeCell;

    public TreeList()
    {
      nodes = new TreeListNodes(this, null);
      HideSelection = false;
    }

    public TreeListOptionsBehavior OptionsBehavior
    {
      get { return optionsBehavior; }
    }

    public TreeListOptionsFind OptionsFind
    {
      get { return optionsFind; }
    }

    public TreeListOptionsNavigation OptionsNavigation
    {
      get { return optionsNavigation; }
    }

    public TreeListOptionsFilter OptionsFilter
    {
      get { return optionsFilter; }
    }

    public TreeListOptionsSelection OptionsSelection
    {
      get { return optionsSelection; }
    }

    public TreeListOptionsView OptionsView
    {
      get { return optionsView; }
    }

    public TreeListColumnCollection Columns
    {
      get { return columns; }
    }

    public List<TreeListColumn> VisibleColumns
    {
      get { return columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList(); }
    }

    public new TreeListNodes Nodes
    {
      get { return nodes; }
    }

    public TreeListMultiSelection Selection
    {
      get { return selection; }
    }

    public TreeListNodesIterator NodesIterator
    {
      get { return new TreeListNodesIterator(this); }
    }

    public TreeListViewInfo ViewInfo
    {
      get { return viewInfo ?? (viewInfo = new TreeListViewInfo(this)); }
    }

    public string KeyFieldName { get; set; } = "ID";

    public string ParentFieldName { get; set; } = "ParentID";

    public new object StateImageList { get; set; }

    public object SelectImageList { get; set; }

    public object DataSource
    {
      get { return dataSource; }
      set
      {
        if (dataSource != value)
        {
          dataSource = value;
          RefreshDataSource();
        }
      }
    }

    public string FindFilterText
    {
      get { return findFilterText; }
      set
      {
        value = value ?? string.Empty;
        if (findFilterText != value)
        {
          findFilterText = value;
          FilterNodes();
        }
      }
    }

    public int AllNodesCount
    {
      get
      {
        int count = 0;
        NodesIterator.DoOperation(n => count++);
        return count;
      }
    }

    public int VisibleNodesCount
    {
      get { return VisibleNodes().Count; }
    }

    public TreeListNode FocusedNode
    {
      get
      {
        TreeNode selected = SelectedNode;
        return selected != null ? selected.Tag as TreeListNode : null;
      }
      set
      {
        TreeNode viewNode;
        if (value != null && viewNodes.TryGetValue(value, out viewNode))
          SelectedNode = viewNode;
        else if (value == null)
          SelectedNode = null;
      }
    }

    public void BeginInit()
    {
    }

    public void EndInit()
    {
    }

    public void RefreshDataSource()
    {
      nodes.Clear();
      selection.Clear();
      nextId = 0;
      IList list = ListSourceHelper.GetList(dataSource, null);
      properties = ListSourceHelper.GetItemProperties(list);
      if (columns.Count == 0 && properties != null)
      {
        foreach (PropertyDescriptor property in properties)
        {
          if (property.IsBrowsable && property.Name != KeyFieldName && property.Name != ParentFieldName)
            columns.AddField(property.Name).Caption = property.DisplayName;
        }
      }
      if (list != null)
      {
        PropertyDescriptor key = properties != null ? properties.Find(KeyFieldName, true) : null;
        PropertyDescriptor parent = properties != null ? properties.Find(ParentFieldName, true) : null;
        var byKey = new Dictionary<object, TreeListNode>();
        var created = new List<KeyValuePair<TreeListNode, object>>();
        foreach (object item in list)
        {
          object parentKey = parent != null ? parent.GetValue(item) : null;
          TreeListNode node = CreateNode(nextId++, nodes);
          node.DataItem = item;
          created.Add(new KeyValuePair<TreeListNode, object>(node, parentKey));
          object keyValue = key != null ? key.GetValue(item) : null;
          if (keyValue != null && !(keyValue is DBNull) && !byKey.ContainsKey(keyValue))
            byKey[keyValue] = node;
        }
        foreach (KeyValuePair<TreeListNode, object> pair in created)
        {
          TreeListNode parentNode;
          if (pair.Value != null && !(pair.Value is DBNull) && byKey.TryGetValue(pair.Value, out parentNode) && parentNode != pair.Key)
            Reparent(pair.Key, parentNode);
          else
            nodes.Add(pair.Key);
        }
      }
      FilterNodes();
    }

    public new void Refresh()
    {
      RebuildView();
      base.Refresh();
    }

    public virtual void FilterNodes()
    {
      foreach (TreeListNode node in nodes)
        FilterNode(node, false);
      RebuildView();
    }

    public void MakeNodeVisible(TreeListNode node)
    {
      TreeNode viewNode;
      if (node != null && viewNodes.TryGetValue(node, out viewNode))
        viewNode.EnsureVisible();
    }

    public TreeListNode GetNodeByVisibleIndex(int index)
    {
      List<TreeListNode> visible = VisibleNodes();
      return index >= 0 && index < visible.Count ? visible[index] : null;
    }

    public TreeListHitInfo CalcHitInfo(Point point)
    {
      TreeViewHitTestInfo hit = HitTest(point);
      var node = hit.Node != null ? hit.Node.Tag as TreeListNode : null;
      return new TreeListHitInfo { Node = node, HitInfoType = node != null ? HitInfoType.Row : HitInfoType.Empty };
    }

    public DisplayTextHighlightRanges GetFindMatchedRanges(TreeListColumn column, string text)
    {
      if (string.IsNullOrEmpty(findFilterText) || string.IsNullOrEmpty(text))
        return null;
      var ranges = new List<DisplayTextHighlightRange>();
      int index = text.IndexOf(findFilterText, StringComparison.CurrentCultureIgnoreCase);
      while (index >= 0)
      {
        ranges.Add(new DisplayTextHighlightRange(index, findFilterText.Length));
        index = text.IndexOf(findFilterText, index + findFilterText.Length, StringComparison.CurrentCultureIgnoreCase);
      }
      return new DisplayTextHighlightRanges(ranges);
    }

    protected virtual void ApplyFilter(TreeListNode node, ref bool expandByFilter)
    {
    }

    protected virtual AppearanceObject GetActiveEditorHighAppearance()
    {
      return ViewInfo.PaintAppearance.Row;
    }

    protected virtual RepositoryItem RequestCellEditor(CellInfo cell)
    {
      return null;
    }

    protected virtual void RaiseCustomDrawNodeCell(CustomDrawNodeCellEventArgs e)
    {
      CustomDrawNodeCell?.Invoke(this, e);
    }

    protected virtual TreeListPainter CreatePainter()
    {
      return new TreeListPainter();
    }

    protected virtual IAccessibleGridRow CreateAccessibleDataRow(int index)
    {
      return new Accessibility.TreeListAccessibleDataRow(this, index);
    }

    protected virtual TreeListNode CreateNode(int nodeID, TreeListNodes owner)
    {
      return new TreeListNode(nodeID, owner);
    }

    protected override void OnAfterSelect(TreeViewEventArgs e)
    {
      base.OnAfterSelect(e);
      if (syncLock == 0 && !optionsSelection.MultiSelect)
        selection.Set(e.Node != null ? e.Node.Tag as TreeListNode : null);
    }

    protected override void WndProc(ref Message m)
    {
      base.WndProc(ref m);
      if (m.Msg == 0x000F && IsHandleCreated)
      {
        using (Graphics graphics = Graphics.FromHwnd(Handle))
        using (var cache = new GraphicsCache(graphics))
          (painter ?? (painter = CreatePainter())).Draw(ViewInfo, cache);
      }
    }

    internal object GetNodeValue(TreeListNode node, TreeListColumn column)
    {
      if (node.DataItem == null)
        return null;
      if (column == null)
        column = VisibleColumns.FirstOrDefault();
      PropertyDescriptor property = column != null && properties != null ? properties.Find(column.FieldName, true) : null;
      return property != null ? property.GetValue(node.DataItem) : null;
    }

    private static void Reparent(TreeListNode node, TreeListNode parent)
    {
      parent.Nodes.Add(node);
    }

    private bool FilterNode(TreeListNode node, bool parentMatches)
    {
      string text = node.GetDisplayText(null);
      bool matches = string.IsNullOrEmpty(findFilterText) || VisibleColumns.Any(c => node.GetDisplayText(c).IndexOf(findFilterText, StringComparison.CurrentCultureIgnoreCase) >= 0) || text.IndexOf(findFilterText, StringComparison.CurrentCultureIgnoreCase) >= 0;
      bool childMatches = false;
      foreach (TreeListNode child in node.Nodes)
        childMatches |= FilterNode(child, matches || parentMatches);
      node.Visible = matches || childMatches || (parentMatches && optionsFilter.FilterMode == FilterMode.EntireBranch);
      bool expandByFilter = !string.IsNullOrEmpty(findFilterText) && childMatches && optionsFilter.ExpandNodesOnFiltering;
      ApplyFilter(node, ref expandByFilter);
      if (expandByFilter)
        node.Expanded = true;
      return node.Visible;
    }

    private List<TreeListNode> VisibleNodes()
    {
      var result = new List<TreeListNode>();
      AddVisible(nodes, result);
      return result;
    }

    private static void AddVisible(TreeListNodes source, List<TreeListNode> result)
    {
      foreach (TreeListNode node in source)
      {
        if (!node.Visible)
          continue;
        result.Add(node);
        if (node.Expanded)
          AddVisible(node.Nodes, result);
      }
    }

    private void RebuildView()
    {
      TreeListNode focused = FocusedNode;
      syncLock++;
      BeginUpdate();
      try
      {
        base.Nodes.Clear();
        viewNodes.Clear();
        AddViewNodes(nodes, base.Nodes);
        if (focused != null && focused.Visible)
          FocusedNode = focused;
      }
      finally
      {
        EndUpdate();
        syncLock--;
      }
    }

    private void AddViewNodes(TreeListNodes source, TreeNodeCollection target)
    {
      TreeListColumn column = VisibleColumns.FirstOrDefault();
      foreach (TreeListNode node in source)
      {
        if (!node.Visible)
          continue;
        var args = new CustomDrawNodeCellEventArgs(null, node, column, node.GetDisplayText(column), null);
        RaiseCustomDrawNodeCell(args);
        var viewNode = new TreeNode(args.CellText) { Tag = node };
        var state = new GetStateImageEventArgs(node);
        GetStateImage?.Invoke(this, state);
        var select = new GetSelectImageEventArgs(node);
        GetSelectImage?.Invoke(this, select);
        if (select.NodeImageIndex >= 0)
          viewNode.ImageIndex = viewNode.SelectedImageIndex = select.NodeImageIndex;
        if (state.NodeImageIndex >= 0)
          viewNode.StateImageIndex = state.NodeImageIndex;
        target.Add(viewNode);
        viewNodes[node] = viewNode;
        AddViewNodes(node.Nodes, viewNode.Nodes);
        if (node.Expanded)
          viewNode.Expand();
      }
    }

    protected override void OnAfterExpand(TreeViewEventArgs e)
    {
      base.OnAfterExpand(e);
      var node = e.Node.Tag as TreeListNode;
      if (node != null && syncLock == 0)
        node.Expanded = true;
    }

    protected override void OnAfterCollapse(TreeViewEventArgs e)
    {
      base.OnAfterCollapse(e);
      var node = e.Node.Tag as TreeListNode;
      if (node != null && syncLock == 0)
        node.Expanded = false;
    }
  }
}

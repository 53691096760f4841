// Stand-in for DevExpress.XtraTreeList.Accessibility.TreeListAccessibleDataRow (DevExpress is not served): the accessible row of a tree list node, named by its display text.
using DevExpress.Accessibility;

namespace DevExpress.XtraTreeList.Accessibility
{
  public class TreeListAccessibleDataRow : IAccessibleGridRow
  {
    public TreeListAccessibleDataRow(TreeList owner, int rowIndex)
    {
      TreeList = owner;
      AccessibleIndex = rowIndex;
    }

    public TreeList TreeList { get; private set; }

    public int AccessibleIndex { get; private set; }

    public string GetName()
    {
      return GetAccessibleRowName();
    }

    protected virtual string GetAccessibleRowName()
    {
      var node = TreeList.GetNodeByVisibleIndex(AccessibleIndex);
      return node != null ? node.GetDisplayText(TreeList.VisibleColumns.Count > 0 ? TreeList.VisibleColumns[0] : null) : string.Empty;
    }
  }
}

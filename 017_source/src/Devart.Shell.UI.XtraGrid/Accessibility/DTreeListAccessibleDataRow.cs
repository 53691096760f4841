/*
 * Builds a tree list row's accessible name as a path. It joins the first visible column's display
 * text of the row's node and of each ancestor with "/", root first. With no visible columns it
 * uses the base name.
 */
using System.Text;
using DevExpress.XtraTreeList.Accessibility;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace Devart.Shell.UI.XtraTreeList.Accessibility
{
    /// <summary>
    /// Accessible data row.
    /// </summary>
    public class DTreeListAccessibleDataRow : TreeListAccessibleDataRow
    {
        /// <summary>
        /// Accessible data row.
        /// </summary>
        public DTreeListAccessibleDataRow(TreeList owner, int rowIndex) : base(owner, rowIndex)
        {
        }

        /// <summary>
        /// Returns the data row name.
        /// </summary>
        /// <returns>The data row accessible name.</returns>
        protected override string GetAccessibleRowName()
        {
            if (this.TreeList.VisibleColumns.Count > 0)
            {
                TreeListColumn column = this.TreeList.VisibleColumns[0];
                // The row's AccessibleIndex is used as the node's visible index.
                TreeListNode node = this.TreeList.GetNodeByVisibleIndex(this.AccessibleIndex);
                StringBuilder result = new StringBuilder(node.GetDisplayText(column));
                node = node.ParentNode;
                while (node != null)
                {
                    // Each step inserts the separator at the front, then the parent's text before
                    // it. Example: node "Tables" under "Sales" under "Db" builds "Tables", then
                    // "Sales/Tables", then "Db/Sales/Tables".
                    result.Insert(0, "/");
                    result.Insert(0, node.GetDisplayText(column));
                    node = node.ParentNode;
                }

                return result.ToString();
            }

            return base.GetAccessibleRowName();
        }
    }
}

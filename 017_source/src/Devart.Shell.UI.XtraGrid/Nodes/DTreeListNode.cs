using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace Devart.Shell.UI.XtraTreeList.Nodes
{
    /// <summary>
    /// Tree list node.
    /// </summary>
    public class DTreeListNode : TreeListNode
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DTreeListNode"/> class.
        /// </summary>
        public DTreeListNode()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DTreeListNode"/> class.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="owner">The owner.</param>
        protected internal DTreeListNode(int id, TreeListNodes owner) : base(id, owner)
        {
        }

        /// <inheritdoc />
        /// <summary>
        /// Get or set value indicating whether the node is visible.
        /// </summary>
        public override bool Visible
        {
            get { return base.Visible; }
            set
            {
                if (base.Visible != value)
                {
                    base.Visible = value;
                }
            }
        }
    }
}

/*
 * Default node decorator. It takes state images from the service manager's image list when images
 * exist, and supplies no select images and no custom cell drawing. It returns -1 as both image
 * indexes for every node. Virtual members let subclasses override only what they need.
 */
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace Devart.Shell.UI.XtraTreeList
{
    /// <summary>
    /// Tree list node decorator
    /// </summary>
    public class TreeNodeDecorator : ITreeNodeDecorator
    {
        /// <inheritdoc />
        public virtual object StateImages => ServiceManager.Images?.ImageList;

        /// <inheritdoc />
        public virtual object SelectImages => null;

        /// <inheritdoc />
        public virtual void CustomDrawNodeCell(CustomDrawNodeCellEventArgs args)
        {
            
        }

        /// <inheritdoc />
        public virtual int GetNodeSelectImageIndex(TreeListNode node)
        {
            return -1;
        }

        /// <inheritdoc />
        public virtual int GetNodeStateImageIndex(TreeListNode node)
        {
            return -1;
        }
    }
}

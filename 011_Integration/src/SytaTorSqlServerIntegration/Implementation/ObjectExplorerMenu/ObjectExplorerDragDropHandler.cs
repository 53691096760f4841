/*
 * Lets Object Explorer nodes be dragged out as IDbExplorerNode data. The constructor reaches the
 * explorer's TreeView through reflection on its "Tree" member and hooks ItemDrag. The handler maps
 * the dragged node to a navigable item and builds a DbExplorerNode from its context.
 */
using System.Windows.Forms;
using Devart.SytaTor.Integration.Interfaces;
using Devart.Shell;
using Devart.Shell.Common;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;

namespace Devart.SytaTor.Integration
{
	class ObjectExplorerDragDropHandler : IObjectExplorerDragDropHandler
	{
		public ObjectExplorerDragDropHandler()
		{
			TreeView tree = ReflectionUtils.Get<TreeView>(ServiceManager.GetService<IPackageIntegration>().GetService<IObjectExplorerService>(), "Tree");
			tree.ItemDrag += Explorer_ItemDrag;
		}

		private void Explorer_ItemDrag(object sender, ItemDragEventArgs e)
		{
			try
			{

				TreeNode node = e.Item as TreeNode;
				if (node == null)
					return;
				INavigableItem item = ObjectExplorerUtils.GetNavigableItem(node);
				if (item == null)
					return;
				TreeView tree = (TreeView)sender;
				DbExplorerNode dbNode = ObjectExplorerUtils.CreateDbExplorerNode(item.Context);
				// A drag starts only when the TreeNode itself implements INodeWithDrag and reports
				// CanDrag. Otherwise the event ends without a drag, although the DbExplorerNode
				// has already been built.
				INodeWithDrag dragNode = e.Item as INodeWithDrag;
				if (dragNode != null && dragNode.CanDrag)
				{
					System.Windows.DataObject objData = new System.Windows.DataObject();
					// The data is keyed by the IDbExplorerNode type, so a drop target has to ask
					// for that type to get the node.
					objData.SetData(typeof(IDbExplorerNode), dbNode);
					tree.DoDragDrop(objData, DragDropEffects.Copy);
				}
			}
			catch
			{
				throw;
			}
		}


	}
}

using System.Windows.Forms;

namespace Devart.SytaTor.Integration.Interfaces
{
	public interface ISmsExplorerService
	{
		IDbExplorerNode GetSelectedNode();

		IDbExplorerNode FindNode(string urn);

		IDbExplorerNode GetNode(TreeNode node);

		NodeType GetNodeType(TreeNode node);

		TreeView GetObjectExplorerTree();
	}
}

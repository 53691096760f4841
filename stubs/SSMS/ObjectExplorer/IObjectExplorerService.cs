// Stand-in for SQL Server Management Studio's IObjectExplorerService (SSMS's own assembly, not served): the selected Object Explorer nodes.
namespace Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer
{
	public interface IObjectExplorerService
	{
		void GetSelectedNodes(out int nodeCount, out INodeInformation[] nodes);

		INodeInformation FindNode(string urn);
	}
}

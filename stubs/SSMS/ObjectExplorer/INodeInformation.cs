// Stand-in for SQL Server Management Studio's Object Explorer node information (SSMS's own assembly, not served): a node's URN context, URN path, name and parent node.
namespace Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer
{
	public interface INodeInformation
	{
		string Context { get; }

		string UrnPath { get; }

		string Name { get; }

		INodeInformation Parent { get; }
	}
}

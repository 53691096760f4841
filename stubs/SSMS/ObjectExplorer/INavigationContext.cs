// Stand-in for SQL Server Management Studio's Object Explorer navigation context (SSMS's own assembly, not served): the node information of a navigable item.
namespace Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer
{
	public interface INavigationContext : INodeInformation
	{
	}
}

// Stand-in for SQL Server Management Studio's Object Explorer navigable item (SSMS's own assembly, not served): the item behind a tree node, its context and the tag that holds its tree node.
namespace Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer
{
	public interface INavigableItem
	{
		INavigationContext Context { get; }

		object Tag { get; set; }
	}
}

// Stand-in for SQL Server Management Studio's IMenuHandler (SSMS's own assembly, not served): a node's context menu, which the add-in extends by its AddChild method.
namespace Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer
{
	public interface IMenuHandler
	{
	}
}

// Stand-in for SQL Server Management Studio's draggable Object Explorer node (SSMS's own assembly, not served).
namespace Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer
{
	public interface INodeWithDrag
	{
		bool CanDrag { get; }
	}
}

// Stand-in for SQL Server Management Studio's Object Explorer hierarchy (SSMS's own assembly, not served): the root node of a connected server and the end of its background updates.
using System;

namespace Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer
{
	public interface IExplorerHierarchy
	{
		object Root { get; }

		event EventHandler EndAsynchronousUpdate;
	}
}

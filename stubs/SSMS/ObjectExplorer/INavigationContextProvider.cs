// Stand-in for SQL Server Management Studio's Object Explorer context provider (SSMS's own assembly, not served): the event raised when items are refreshed.
using System.Collections.Generic;

namespace Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer
{
	public delegate void NodesChangedEventHandler(object sender, NodesChangedEventArgs args);

	public interface INavigationContextProvider
	{
		NodesChangedEvent ItemsRefreshed { get; }
	}

	public class NodesChangedEvent
	{
		public event NodesChangedEventHandler Event;

		public void Raise(object sender, NodesChangedEventArgs args)
		{
			Event?.Invoke(sender, args);
		}
	}

	public class NodesChangedEventArgs
	{
		public NodesChangedEventArgs(IList<INavigationContext> changedNodes)
		{
			ChangedNodes = changedNodes;
		}

		public IList<INavigationContext> ChangedNodes { get; }
	}
}

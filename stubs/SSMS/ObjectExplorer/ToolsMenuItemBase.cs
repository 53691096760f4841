// Stand-in for SQL Server Management Studio's Object Explorer menu item base (SSMS's own assembly, not served): SSMS asks an item for its status before it shows the node's context menu, and invokes it when clicked.
using System;
using System.ComponentModel.Design;

namespace Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer
{
	public abstract class ToolsMenuItemBase : ICloneable
	{
		public abstract void UpdateMenuCommandStatus(MenuCommand menuCommand);

		protected abstract void Invoke();

		public abstract object Clone();
	}
}

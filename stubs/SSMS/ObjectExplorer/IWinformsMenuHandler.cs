// Stand-in for SQL Server Management Studio's IWinformsMenuHandler (SSMS's own assembly, not served): a menu item that gives Object Explorer its WinForms menu items.
using System.Windows.Forms;

namespace Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer
{
	public interface IWinformsMenuHandler
	{
		ToolStripItem[] GetMenuItems();
	}
}

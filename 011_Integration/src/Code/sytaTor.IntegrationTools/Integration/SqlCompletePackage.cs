/*
 * Registers a background-loaded package with an empty body, which relies on SqlVsPackage for its
 * runtime work. Its attributes merge SqlCompleteMenus.ctmenu and declare five tool windows: four
 * are placed against the same window GUID, and one is tabbed against another.
 */
using System.Runtime.InteropServices;
using Microsoft.VisualStudio.Shell;

namespace Devart.SytaTor.Integration
{
	[ProvideMenuResource("SqlCompleteMenus.ctmenu", 1)]
	[ProvideAutoLoad("E80EF1CB-6D64-4609-8FAA-FEACFD3BC89F", PackageAutoLoadFlags.BackgroundLoad)]
	[ProvideAutoLoad("{ADFC4E64-0397-11D1-9F4E-00A0C911004F}", PackageAutoLoadFlags.BackgroundLoad)]
	[ProvideToolWindow(typeof(FindInvalidObjectsPane), PositionX = 50, PositionY = 50, 
		Width = 600, Height = 800, Window = "{3AE79031-E1BC-11D0-8F78-00A0C9110057}")]
    [ProvideToolWindow(typeof(DocumentOutlinePane), PositionX = 50, PositionY = 50,
		Width = 150, Height = 350, Window = "{3AE79031-E1BC-11D0-8F78-00A0C9110057}")]
    [ProvideToolWindow(typeof(DocumentSessionPane), PositionX = 50, PositionY = 50,
		Width = 150, Height = 350, Window = "{3AE79031-E1BC-11D0-8F78-00A0C9110057}")]
    [ProvideToolWindow(typeof(ExecutionHistoryPane), PositionX = 50, PositionY = 50,
		Width = 600, Height = 800, Window = "{3AE79031-E1BC-11D0-8F78-00A0C9110057}")]
    [ProvideToolWindow(typeof(DataViewerPane), Orientation = ToolWindowOrientation.Left, PositionX = 50, PositionY = 50,
		Width = 600, Height = 350, Window = "{34e76e81-ee4a-11d0-ae2e-00a0c90fffc3}", Style = VsDockStyle.Tabbed)]
	[Guid("E3D67C28-293C-4843-845F-97BE1720CDE7")]
	
	[PackageRegistration(UseManagedResourcesOnly = true, AllowsBackgroundLoading = true)]
	[InstalledProductRegistration("#110", "#112", "7.1.1", IconResourceID = 115)]
	public sealed class SqlCompletePackage : SqlVsPackage
	{
	}
}

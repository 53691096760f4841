/*
 * Registers a background-loaded Visual Studio package with an empty body, which relies on
 * SqlVsPackage for its runtime work. Its attributes merge TestSupportMenus.ctmenu and declare
 * TestManagerPane and TestResultsPane as tool windows.
 */
using System.Runtime.InteropServices;
using Microsoft.VisualStudio.Shell;

namespace Devart.SytaTor.Integration
{
	[ProvideMenuResource("TestSupportMenus.ctmenu", 1)]
	[PackageRegistration(UseManagedResourcesOnly = true, AllowsBackgroundLoading = true)]
	[ProvideAutoLoad("E80EF1CB-6D64-4609-8FAA-FEACFD3BC89F", PackageAutoLoadFlags.BackgroundLoad)]
	[ProvideAutoLoad("{ADFC4E64-0397-11D1-9F4E-00A0C911004F}", PackageAutoLoadFlags.BackgroundLoad)]
	[ProvideToolWindow(typeof(TestManagerPane), Orientation = ToolWindowOrientation.Left, PositionX = 50, PositionY = 50,
		Width = 600, Height = 800, Style = VsDockStyle.MDI, Window = "{3AE79031-E1BC-11D0-8F78-00A0C9110057}")]
	[ProvideToolWindow(typeof(TestResultsPane), Orientation = ToolWindowOrientation.Left, PositionX = 50, PositionY = 50,
		 Width = 600, Height = 800, Style = VsDockStyle.MDI, Window = "{3AE79031-E1BC-11D0-8F78-00A0C9110057}")]
	[Guid("78C5B4FA-95C5-43C9-95DC-31C41F46672C")]

	[InstalledProductRegistration("#130", "#132", "1.9.3.0", IconResourceID = 135)]
	public sealed class SqlTestSupportPackage : SqlVsPackage
	{
	}
}

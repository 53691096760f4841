/*
 * Registers a Visual Studio package with no members of its own, so its runtime work comes from
 * SqlVsPackage. The attributes make the shell load it in the background under two UI contexts,
 * merge the SqlSearchMenus.ctmenu command table and offer SqlSearchPane as a tool window.
 */
using System.Runtime.InteropServices;
using Microsoft.VisualStudio.Shell;

namespace Devart.SytaTor.Integration
{
	[ProvideMenuResource("SqlSearchMenus.ctmenu", 1)]
	[ProvideAutoLoad("E80EF1CB-6D64-4609-8FAA-FEACFD3BC89F", PackageAutoLoadFlags.BackgroundLoad)]
	[ProvideAutoLoad("{ADFC4E64-0397-11D1-9F4E-00A0C911004F}", PackageAutoLoadFlags.BackgroundLoad)]
	[ProvideToolWindow(typeof(SqlSearchPane), PositionX = 50, PositionY = 50,
		Width = 600, Height = 800, Window = "{3AE79031-E1BC-11D0-8F78-00A0C9110057}")]
	[Guid("5FEC2E68-A10B-40D0-84EF-5E5D9D04F8EF")]

	[PackageRegistration(UseManagedResourcesOnly = true, AllowsBackgroundLoading = true)]
	[InstalledProductRegistration("#120", "#122", "2.8.2.0", IconResourceID = 125)]
	public sealed class SqlSearchPackage : SqlVsPackage
	{
	}
}

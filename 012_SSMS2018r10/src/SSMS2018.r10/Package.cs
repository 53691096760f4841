/*
 * Registers eight sealed, empty package classes with the Visual Studio shell. Each derives from
 * SqlVsPackage, so all of its runtime behaviour comes from that base class. The attributes hold
 * everything specific to each package: its resource string and icon IDs, its menu resource, the UI
 * contexts that trigger background autoload, the tool windows it exposes and the Guid that
 * identifies it. The SDK reads these attributes when it builds registration data, not while the
 * package runs, so editing them changes what the shell records about each package.
 */
using System;
using System.Runtime.InteropServices;
using Devart.SytaTor.Integration.Data.Panes;
using Devart.SytaTor.Integration.Debug.Panes;
using Devart.SytaTor.Integration.Documents;
using Devart.SytaTor.Integration.Editor.Panes;
using Devart.SytaTor.Integration.Panes;
using Devart.SytaTor.Integration.Search.Panes;
using Devart.SytaTor.Integration.Test.Panes;
using Devart.Shell;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;


namespace Devart.SytaTor.Integration
{
	/// <summary>
	/// Registers the resource IDs for name and description, a version string, the compiled menu
	/// resource, five tool windows and two autoload contexts. Each ProvideToolWindow gives a
	/// default size and position and a Window Guid that the pane is placed relative to.
	/// SourceControlPackage also registers DataViewerPane, with identical settings. The Guid must
	/// stay stable, because the shell keys the package's registration by it.
	/// </summary>
	[PackageRegistration(UseManagedResourcesOnly = true, AllowsBackgroundLoading = true)]
	[InstalledProductRegistration("#110", "#112", "7.1.1", IconResourceID = 115)]
	[ProvideMenuResource("SqlCompleteMenus.ctmenu", 1)]
	[ProvideAutoLoad("E80EF1CB-6D64-4609-8FAA-FEACFD3BC89F", PackageAutoLoadFlags.BackgroundLoad)]
	[ProvideAutoLoad(VSConstants.UICONTEXT.NoSolution_string, PackageAutoLoadFlags.BackgroundLoad)]
	[ProvideToolWindow(typeof(DocumentOutlinePane),
		PositionX = 50,
		PositionY = 50,
		Width = 150,
		Height = 350,
		Window = "{3AE79031-E1BC-11D0-8F78-00A0C9110057}")]
	[ProvideToolWindow(typeof(DataViewerPane),
		Orientation = ToolWindowOrientation.Left,
		PositionX = 50,
		PositionY = 50,
		Width = 600,
		Height = 350,
		Style = VsDockStyle.Tabbed,
		Window = "{34e76e81-ee4a-11d0-ae2e-00a0c90fffc3}")]
	[ProvideToolWindow(typeof(DocumentSessionPane),
		PositionX = 50,
		PositionY = 50,
		Width = 150,
		Height = 350,
		Window = "{3AE79031-E1BC-11D0-8F78-00A0C9110057}")]
	[ProvideToolWindow(typeof(ExecutionHistoryPane),
		PositionX = 50,
		PositionY = 50,
		Width = 600,
		Height = 800,
		Window = "{3AE79031-E1BC-11D0-8F78-00A0C9110057}")]
	[ProvideToolWindow(typeof(FindInvalidObjectsPane),
		PositionX = 50,
		PositionY = 50,
		Width = 600,
		Height = 800,
		Window = "{3AE79031-E1BC-11D0-8F78-00A0C9110057}")]
	[Guid("E3D67C28-293C-4843-845F-97BE1720CDE7")]
	public sealed class SqlCompletePackage : SqlVsPackage
	{
	}


	/// <summary>
	/// Follows the same pattern as SqlCompletePackage but uses its own resource range 120/122/125,
	/// its own menu resource and a single tool window, SqlSearchPane.
	/// </summary>
	[PackageRegistration(UseManagedResourcesOnly = true, AllowsBackgroundLoading = true)]
	[InstalledProductRegistration("#120", "#122", "2.8.2.0", IconResourceID = 125)]
	[ProvideMenuResource("SqlSearchMenus.ctmenu", 1)]
	[ProvideAutoLoad("E80EF1CB-6D64-4609-8FAA-FEACFD3BC89F", PackageAutoLoadFlags.BackgroundLoad)]
	[ProvideAutoLoad(VSConstants.UICONTEXT.NoSolution_string, PackageAutoLoadFlags.BackgroundLoad)]
	[ProvideToolWindow(typeof(SqlSearchPane),
		PositionX = 50,
		PositionY = 50,
		Width = 600,
		Height = 800,
		Window = "{3AE79031-E1BC-11D0-8F78-00A0C9110057}")]
	[Guid("5FEC2E68-A10B-40D0-84EF-5E5D9D04F8EF")]
	public sealed class SqlSearchPackage : SqlVsPackage
	{
	}


	/// <summary>
	/// Both tool windows here use the MDI dock style, so they open as document-style windows rather
	/// than as docked tabs.
	/// </summary>
	[PackageRegistration(UseManagedResourcesOnly = true, AllowsBackgroundLoading = true)]
	[InstalledProductRegistration("#130", "#132", "1.9.3.0", IconResourceID = 135)]
	[ProvideMenuResource("TestSupportMenus.ctmenu", 1)]
	[ProvideAutoLoad("E80EF1CB-6D64-4609-8FAA-FEACFD3BC89F", PackageAutoLoadFlags.BackgroundLoad)]
	[ProvideAutoLoad(VSConstants.UICONTEXT.NoSolution_string, PackageAutoLoadFlags.BackgroundLoad)]
	[ProvideToolWindow(typeof(TestResultsPane),
		Orientation = ToolWindowOrientation.Left,
		PositionX = 50,
		PositionY = 50,
		Width = 600,
		Height = 800,
		Style = VsDockStyle.MDI,
		Window = "{3AE79031-E1BC-11D0-8F78-00A0C9110057}")]
	[ProvideToolWindow(typeof(TestManagerPane),
		Orientation = ToolWindowOrientation.Left,
		PositionX = 50,
		PositionY = 50,
		Width = 600,
		Height = 800,
		Style = VsDockStyle.MDI,
		Window = "{3AE79031-E1BC-11D0-8F78-00A0C9110057}")]
	[Guid("78C5B4FA-95C5-43C9-95DC-31C41F46672C")]
	public sealed class SqlTestSupportPackage : SqlVsPackage
	{
	}


	/// <summary>
	/// Has no ProvideMenuResource, so it adds no command table of its own. It registers only
	/// DataViewerPane, with the same settings SqlCompletePackage uses.
	/// </summary>
	[PackageRegistration(UseManagedResourcesOnly = true, AllowsBackgroundLoading = true)]
	[InstalledProductRegistration("#140", "#142", "2.7.2.0", IconResourceID = 145)]
	[ProvideAutoLoad("E80EF1CB-6D64-4609-8FAA-FEACFD3BC89F", PackageAutoLoadFlags.BackgroundLoad)]
	[ProvideAutoLoad(VSConstants.UICONTEXT.NoSolution_string, PackageAutoLoadFlags.BackgroundLoad)]
	[ProvideToolWindow(typeof(DataViewerPane),
	Orientation = ToolWindowOrientation.Left,
	PositionX = 50,
	PositionY = 50,
	Width = 600,
	Height = 350,
	Style = VsDockStyle.Tabbed,
	Window = "{34e76e81-ee4a-11d0-ae2e-00a0c90fffc3}")]
	[Guid("9198588B-92E0-4483-83C2-D8696D4735F8")]
	public sealed class SourceControlPackage : SqlVsPackage
	{
	}


	/// <summary>
	/// Registers only product info and autoload; its attributes declare no menus or tool windows.
	/// </summary>
	[PackageRegistration(UseManagedResourcesOnly = true, AllowsBackgroundLoading = true)]
	[InstalledProductRegistration("#150", "#152", "1.9.2.0", IconResourceID = 155)]
	[ProvideAutoLoad("E80EF1CB-6D64-4609-8FAA-FEACFD3BC89F", PackageAutoLoadFlags.BackgroundLoad)]
	[ProvideAutoLoad(VSConstants.UICONTEXT.NoSolution_string, PackageAutoLoadFlags.BackgroundLoad)]
	[Guid("8C46DEF6-95D7-4F9A-93D5-98F9FAAC0DA2")]
	public sealed class DataPumpPackage : SqlVsPackage
	{
	}


	/// <summary>
	/// Has the same shape as DataPumpPackage and differs only in resource IDs, version and Guid.
	/// </summary>
	[PackageRegistration(UseManagedResourcesOnly = true, AllowsBackgroundLoading = true)]
	[InstalledProductRegistration("#160", "#162", "1.14.2.0", IconResourceID = 165)]
	[ProvideAutoLoad("E80EF1CB-6D64-4609-8FAA-FEACFD3BC89F", PackageAutoLoadFlags.BackgroundLoad)]
	[ProvideAutoLoad(VSConstants.UICONTEXT.NoSolution_string, PackageAutoLoadFlags.BackgroundLoad)]
	[Guid("0C198767-5D02-4406-A1A2-7BEF2DD520AE")]
	public sealed class IndexManagerPackage : SqlVsPackage
	{
	}


	/// <summary>
	/// Unlike the packages above, it has no NoSolution autoload, so it loads in the background only
	/// when the one listed UI context activates.
	/// </summary>
	[PackageRegistration(UseManagedResourcesOnly = true, AllowsBackgroundLoading = true)]
	[InstalledProductRegistration("#170", "#172", "4.6.2.0", IconResourceID = 175)]
	[ProvideAutoLoad("E80EF1CB-6D64-4609-8FAA-FEACFD3BC89F", PackageAutoLoadFlags.BackgroundLoad)]
	[Guid("8B8C870A-0F6B-4FAD-A948-6320A2124BF7")]
	public sealed class DataGenerationPackage : SqlVsPackage
	{
	}


	/// <summary>
	/// Like DataGenerationPackage, it autoloads only on the single listed UI context and declares
	/// no menus or tool windows.
	/// </summary>
	[PackageRegistration(UseManagedResourcesOnly = true, AllowsBackgroundLoading = true)]
	[InstalledProductRegistration("#180", "#182", "5.5.4.0", IconResourceID = 185)]
	[ProvideAutoLoad("E80EF1CB-6D64-4609-8FAA-FEACFD3BC89F", PackageAutoLoadFlags.BackgroundLoad)]
	[Guid("2886185F-CBCB-483F-B83B-7CA6BCDAEEC3")]
	public sealed class DataComparePackage : SqlVsPackage
	{
	}
}

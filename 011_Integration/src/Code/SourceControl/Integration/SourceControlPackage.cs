/*
 * Registers a background-loaded Visual Studio package whose body is empty, so its runtime work
 * comes from SqlVsPackage. Its attributes add DataViewerPane as a left-oriented, tabbed tool
 * window and take the product entry from resources #140 and #142.
 */
using System.Runtime.InteropServices;
using Microsoft.VisualStudio.Shell;

namespace Devart.SytaTor.Integration
{
	[Guid("9198588B-92E0-4483-83C2-D8696D4735F8")]

	[ProvideToolWindow(typeof(DataViewerPane), Orientation = ToolWindowOrientation.Left, PositionX = 50, PositionY = 50,
		Width = 600, Height = 350, Window = "{34e76e81-ee4a-11d0-ae2e-00a0c90fffc3}", Style = VsDockStyle.Tabbed)]

	[PackageRegistration(UseManagedResourcesOnly = true, AllowsBackgroundLoading = true)]
	[InstalledProductRegistration("#140", "#142", "2.7.2.0", IconResourceID = 145)]
	[ProvideAutoLoad("E80EF1CB-6D64-4609-8FAA-FEACFD3BC89F", PackageAutoLoadFlags.BackgroundLoad)]
	[ProvideAutoLoad("{ADFC4E64-0397-11D1-9F4E-00A0C911004F}", PackageAutoLoadFlags.BackgroundLoad)]
	public sealed class SourceControlPackage : SqlVsPackage
	{
	}
}

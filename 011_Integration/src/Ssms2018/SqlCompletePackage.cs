using System;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;

using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.Win32;

using Microsoft.VisualStudio.TextManager.Interop;

namespace Devart.SytaTor.Integration.SSMS2018
{
  // This attribute tells the registration utility (regpkg.exe) that this class needs
  // to be registered as package.
  [PackageRegistration(UseManagedResourcesOnly = true , AllowsBackgroundLoading = true)]
  [InstalledProductRegistration("#110", "#112", "7.1.1", IconResourceID = 115)]
  [ProvideAutoLoad(GuidList.ShellInitialized, PackageAutoLoadFlags.BackgroundLoad)]
  [ProvideAutoLoad("{ADFC4E64-0397-11D1-9F4E-00A0C911004F}", PackageAutoLoadFlags.BackgroundLoad)]
  [ProvideMenuResource("SqlCompleteMenus.ctmenu", 1)]
  [Guid(GuidList.guidSqlCompletePkgString)]

  [ProvideToolWindow(typeof(DocumentSessionPane), PositionX = 50, PositionY = 50,
                    Width = 150,
                    Height = 350,
                    Window = "{3AE79031-E1BC-11D0-8F78-00A0C9110057}")]
  [ProvideToolWindow(typeof(ExecutionHistoryPane), PositionX = 50, PositionY = 50,
                    Width = 600,
                    Height = 800,
                    Window = "{3AE79031-E1BC-11D0-8F78-00A0C9110057}")]
  [ProvideToolWindow(typeof(FindInvalidObjectsPane), PositionX = 50, PositionY = 50,
                    Width = 600,
                    Height = 800,
                    Window = "{3AE79031-E1BC-11D0-8F78-00A0C9110057}")]
  [ProvideToolWindow(typeof(DataViewerPane),
      Orientation = ToolWindowOrientation.Left,
      PositionX = 50,
      PositionY = 50,
      Width = 600,
      Height = 350,
      Style = VsDockStyle.Tabbed,
      Window = "{3AE79031-E1BC-11D0-8F78-00A0C9110057}")]

  [ProvideToolWindow(typeof(WhatchesPane),
      Style = VsDockStyle.Linked,
      Orientation = ToolWindowOrientation.Bottom,

      DockedWidth = 600,
      DockedHeight = 400,
      PositionX = 50,
      PositionY = 50,
      Width = 600,
      Height = 350,
      Window = "{387CB18D-6153-4156-9257-9AC3F9207BBE}")]

  [ProvideToolWindow(typeof(CallStackPane),
      Style = VsDockStyle.Linked,
      Orientation = ToolWindowOrientation.Right,

      DockedWidth = 600,
      DockedHeight = 400,
      PositionX = 50,
      PositionY = 50,
      Width = 600,
      Height = 350,
      Window = "7C52F745-814E-474D-AC62-55448C2145FA")]

  [ProvideToolWindowVisibility(typeof(CallStackPane), UIContexts.DebugContextIdString)]
  [ProvideToolWindowVisibility(typeof(WhatchesPane), UIContexts.DebugContextIdString)]

  [ProvideToolWindow(typeof(DocumentOutlinePane), PositionX = 50, PositionY = 50,
                    Width = 150,
                    Height = 350,
                    Window = "{3AE79031-E1BC-11D0-8F78-00A0C9110057}")]
  [ProvideToolWindow(typeof(BreakpointsPane),
      Style = VsDockStyle.Tabbed,
      DockedWidth = 600,
      DockedHeight = 400,
      PositionX = 50,
      PositionY = 50,
      Width = 600,
      Height = 350,
      Window = "D06D7F8A-6ED9-495B-9827-A9EE37C562E7")]
  [ProvideToolWindowVisibility(typeof(BreakpointsPane), UIContexts.DebugContextIdString)]
  public sealed class SqlCompletePackage : SqlVsPackage
  {
  }
}

/*
 * Keeps the current window layout and mirrors it into the debug UI context: switching to Debug
 * activates that context, and switching to Default deactivates it.
 */
using Devart.SytaTor.Integration.Services.Windows;
using Devart.Shell;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;

namespace Devart.SytaTor.Integration.SSMS2018.Services
{
  internal class SupportDebugWindowService: PackageWindowService
  {
    private WindowsLayout currentLayout;

    public override WindowsLayout Layout
    {
      get
      {
        return currentLayout;
      }
      set
      {
        // Assigning the same layout again leaves the context untouched.
        if (currentLayout != value)
        {
          if (value == WindowsLayout.Default)
          {
            UIContexts.DebugContext.IsActive = false;
          }
          else if (value == WindowsLayout.Debug)
          {
            UIContexts.DebugContext.IsActive = true;
          }

          currentLayout = value;
        }
      }
    }
  }
}

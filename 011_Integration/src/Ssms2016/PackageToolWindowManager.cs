/*
 * Creates SSMS tool windows that host add-in controls and caches them by GUID string, so a second
 * request for the same GUID returns the first window. Initialize must run before Create, since
 * Create uses the IVsUIShell it obtains.
 */
using EnvDTE;
using EnvDTE80;
using System;
using Devart.SytaTor.Integration.Interfaces;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using System.Drawing;

namespace Devart.SytaTor.Integration
{
  public class PackageToolWindowManager : IToolWindowManager
  {
    private DTE2 dte;
    private readonly System.Collections.Generic.Dictionary<string, ISsmsToolWindow> windows = new System.Collections.Generic.Dictionary<string, ISsmsToolWindow>();
    private IVsUIShell shell;

    public void Initialize(AddIn addin, DTE2 dte)
    {
      this.dte = dte;
      object oleSP = Devart.Shell.ServiceManager.GetService<IPackageIntegration>().GetService<SVsUIShell>();
      shell = (IVsUIShell)oleSP;
    }

    public ISsmsToolWindow Create(Type type, string guid, string title, Bitmap image)
    {
      ISsmsToolWindow window;
      // The dictionary compares keys ordinally, so the same GUID written in different case or
      // format creates a second window.
      if (windows.TryGetValue(guid, out window))
        return window;

      Guid CLSID_ToolWindowGuid, EmptyGuid = Guid.Empty;
      int[] temp = new int[1];
      IVsWindowFrame frame = null;
      CLSID_ToolWindowGuid = new Guid(guid);
      // The control is created before the frame; Activator.CreateInstance needs the type to have a
      // parameterless constructor.
      object control = CreateControl(type, guid);

      try
      {
        // ThrowOnFailure turns a failing HRESULT from CreateToolWindow into an exception.
        ErrorHandler.ThrowOnFailure(shell.CreateToolWindow((uint)__VSCREATETOOLWIN.CTW_fInitNew,
            0, control, ref EmptyGuid, ref CLSID_ToolWindowGuid, ref EmptyGuid, null, title, temp, out frame));
        // The bitmap is passed as a GDI handle from GetHbitmap to become the tab picture.
        if (image != null)
          VsShellUtilities.GetWindowObject(frame).SetTabPicture((object)image.GetHbitmap());

        // занимает почти весь доступный экран.
        frame.SetProperty((int)__VSFPROPID.VSFPROPID_FrameMode, (int)VSFRAMEMODE.VSFM_MdiChild);

        frame.SetProperty((int)__VSFPROPID.VSFPROPID_WindowState, (int)VSWINDOWSTATE.VSWS_Maximized);
      }
      catch
      {

      }

      // The result is cached under the GUID string, so later calls with it return this window.
      return windows[guid] = new Ssms2016Window(frame, control);
    }

    private object CreateControl(Type type, string guid)
    {
      return Activator.CreateInstance(type);
    }
  }
}

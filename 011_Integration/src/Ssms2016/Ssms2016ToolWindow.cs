/*
 * Pairs a shell window frame with the control it hosts: Activate shows the frame, and GetView
 * hands the control back as IAddinView.
 */
using System;
using Devart.SytaTor.Integration.Interfaces;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using OLEInterop = Microsoft.VisualStudio.OLE.Interop;
using Devart.SytaTor.Integration;

namespace Devart.SytaTor.Integration
{
  internal class Ssms2016Window : ISsmsToolWindow
  {
    private IVsWindowFrame frame;
    private Object control;

    public Ssms2016Window(IVsWindowFrame frame, Object control)
    {
      this.frame = frame;
      this.control = control;
    }

    public void Activate()
    {
      frame.Show();
    }

    public IAddinView GetView()
    {
      // The cast throws if the control does not implement IAddinView.
      return (IAddinView)control;
    }
  }
}

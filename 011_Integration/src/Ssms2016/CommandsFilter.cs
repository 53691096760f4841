/*
 * Sits in front of an existing IOleCommandTarget and routes command queries and executions.
 * Commands the integration module reports as supported are updated or invoked by the module, and
 * all others pass unchanged to the wrapped target. Module status flags are translated to OLECMDF
 * bits, and the module's command text is written back into the caller's OLECMDTEXT buffer.
 * Exceptions are passed to ServiceManager.HandleException.
 */
using Devart.SytaTor.Integration.Interfaces;
using Devart.Shell;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.OLE.Interop;
using System;
using System.Linq;
using System.Runtime.InteropServices;
using Devart;

namespace Devart.SytaTor.Integration
{
  class CommandsFilter : IOleCommandTarget
  {
    /// <summary>
    /// Checked for null in the constructor; module is not checked there.
    /// </summary>
    private IOleCommandTarget internalTarget = null;
    private IIntegrationModule module = null;

    public CommandsFilter(IOleCommandTarget internalTarget, IIntegrationModule module)
    {
      Guard.ArgumentNotNull(internalTarget, "internalTarget");
      this.internalTarget = internalTarget;
      this.module = module;
    }

    /// <summary>
    /// Each module flag sets one OLECMDF bit on its own; for example Supported|Enabled gives
    /// OLECMDF_SUPPORTED|OLECMDF_ENABLED, and a status of 0 gives 0.
    /// </summary>
    private OLECMDF GetVsStatus(IntegrationCommandStatus commandStatus)
    {
      OLECMDF vsStatus = 0;
      if ((commandStatus & IntegrationCommandStatus.Supported) == IntegrationCommandStatus.Supported)
        vsStatus |= OLECMDF.OLECMDF_SUPPORTED;

      if ((commandStatus & IntegrationCommandStatus.On) == IntegrationCommandStatus.On)
        vsStatus |= OLECMDF.OLECMDF_LATCHED;

      if ((commandStatus & IntegrationCommandStatus.Visible) == IntegrationCommandStatus.Visible)
        vsStatus |= OLECMDF.OLECMDF_NINCHED;

      if ((commandStatus & IntegrationCommandStatus.Enabled) == IntegrationCommandStatus.Enabled)
        vsStatus |= OLECMDF.OLECMDF_ENABLED;

      if ((commandStatus & IntegrationCommandStatus.NotInMenu) == IntegrationCommandStatus.NotInMenu)
        vsStatus |= OLECMDF.OLECMDF_INVISIBLE;
      return vsStatus;
    }

    private bool IsSupportedCommand(IVsCommand command)
    {
      return this.module.IsSupportedCommand(command);
    }

    /// <summary>
    /// Module errors are reported and swallowed, so the shell gets S_OK for any supported command.
    /// </summary>
    private int InvokeCommand(IVsCommand command)
    {
      try
      {
        this.module.InvokeCommand(command);
      }
      catch(Exception ex)
      {
        ServiceManager.HandleException(this.module, ex);
      }
      return VSConstants.S_OK;
    }

    private int UpdateCommand(IVsCommand command, OLECMD[] prgCmds, IntPtr pCmdText)
    {
      // Starts at 0 so flags the module does not set stay cleared in the result.
      IntegrationCommandStatus status = 0;
      string commandName = Marshal.PtrToStringAuto(pCmdText);
      this.module.UpdateCommand(command, ref status, ref commandName);
      // Only the first OLECMD entry is updated.
      prgCmds[0].cmdf = (uint)GetVsStatus(status);
      SetText(pCmdText, commandName);
      return VSConstants.S_OK;
    }

    public int Exec(ref Guid pguidCmdGroup, uint nCmdID, uint nCmdexecopt, IntPtr pvaIn, IntPtr pvaOut)
    {
      try
      {
        // The command is identified by group GUID and ID; unsupported ones are forwarded with the
        // original arguments.
        IdentifiedCommand command = new IdentifiedCommand(pguidCmdGroup, nCmdID);
        return this.IsSupportedCommand(command)
               ? this.InvokeCommand(command)
               : this.internalTarget.Exec(ref pguidCmdGroup, nCmdID, nCmdexecopt, pvaIn, pvaOut);
      }
      catch(Exception ex)
      {
        ServiceManager.HandleException(this, ex);
        // -1 is negative, so the shell reads it as a failed HRESULT.
        return -1;
      }
    }

    public int QueryStatus(ref Guid pguidCmdGroup, uint cCmds, OLECMD[] prgCmds, IntPtr pCmdText)
    {
      try
      {
        // Only prgCmds[0] is examined, even when cCmds is larger.
        uint cmdId = prgCmds[0].cmdID;
        IdentifiedCommand command = new IdentifiedCommand(pguidCmdGroup, cmdId);
        return this.IsSupportedCommand(command)
               ? this.UpdateCommand(command, prgCmds, pCmdText)
               : this.internalTarget.QueryStatus(ref pguidCmdGroup, cCmds, prgCmds, pCmdText);
      }
      catch(Exception ex)
      {
        ServiceManager.HandleException(this, ex);
        return -1;
      }
    }

    private static void SetText(IntPtr pCmdTextInt, string text)
    {
      // A null buffer or null text leaves the caller's buffer untouched.
      if (pCmdTextInt == IntPtr.Zero || text == null)
        return;

      OLECMDTEXT pCmdText = (OLECMDTEXT)Marshal.PtrToStructure(pCmdTextInt, typeof(OLECMDTEXT));
      int intSize = sizeof(char);
      char[] textChars = text.ToCharArray();

      IntPtr offset = Marshal.OffsetOf(typeof(OLECMDTEXT), "rgwz");
      IntPtr actualOffset = Marshal.OffsetOf(typeof(OLECMDTEXT), "cwActual");

      // One slot is kept for the terminating zero; for example cwBuf 10 and a 15-character text
      // copy 9 characters, write a zero after them and set cwActual to 10.
      int maxchars = Math.Min((int)pCmdText.cwBuf - 1, textChars.Length);
      Marshal.Copy(textChars, 0, (IntPtr)((long)pCmdTextInt + (long)offset), maxchars);
      Marshal.WriteInt16((IntPtr)((long)pCmdTextInt + (long)offset + maxchars * intSize), (short)0);
      Marshal.WriteInt32((IntPtr)((long)pCmdTextInt + (long)actualOffset), maxchars + 1);
    }
  }
}

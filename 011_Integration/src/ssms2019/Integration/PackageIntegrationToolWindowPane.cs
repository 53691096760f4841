/*
 * Base tool window pane whose window is a plain placeholder Control. On creation it passes its
 * GUID, frame and that control to the package window service, then looks up the matching
 * IToolWindow. Key preprocessing blocks the context menu message by default, leaves Ctrl+Tab
 * unhandled, and sends Esc to the hosted control when the base does not handle it. Command status
 * queries and executions go through the command service to the hosted control when it is a command
 * target.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Devart.SytaTor.Integration.Interfaces;
using Microsoft.VisualStudio.OLE.Interop;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using Devart.Shell;
using Devart.Shell.Common;
using IServiceProvider = System.IServiceProvider;

namespace Devart.SytaTor.Integration
{
	public class PackageIntegrationToolWindowPane : ToolWindowPane, IOleCommandTarget
	{
		public PackageIntegrationToolWindowPane()
			: base(null)
		{
		}
		protected IToolWindow toolWindow;

		public override void OnToolWindowCreated()
		{
			(ServiceManager.Windows as  Devart.SytaTor.Integration.Services.Windows.PackageWindowService)?.OnToolWindowPaneCreated(GetType().GUID, Frame as IVsWindowFrame, controlHost);
			toolWindow = ServiceManager.Windows?.FindToolWindow(GetType().GUID);
			base.OnToolWindowCreated();
		}

		[DllImport("user32.dll", EntryPoint = "GetKeyState", CharSet = CharSet.Auto)]
		public static extern ushort GetKeyState(int virtKey);
		public override IWin32Window Window
		{
			get { return controlHost; }
		}

		const int WM_CONTEXTMENU = 0x7B;
		/// <summary>
		/// Derived panes can clear this to let WM_CONTEXTMENU through.
		/// </summary>
		protected bool blockContextMenu = true;
		readonly Control controlHost = new Control();

		protected override bool PreProcessMessage(ref Message m)
		{
			if (m.Msg == WM_CONTEXTMENU && blockContextMenu)
				return true;

			// 0x100 is WM_KEYDOWN and 0x09 is Tab; with Ctrl held (high bit 0x8000 of
			// GetKeyState), returning false leaves Ctrl+Tab unhandled here.
			if (m.Msg == 0x100 && (int)m.WParam == 0x09)
			{
				if ((Convert.ToInt32(GetKeyState(0x11)) & 0x8000) != 0 || //Ctrl
				   (Convert.ToInt32(GetKeyState(0xA2)) & 0x8000) != 0 || //L Ctrl
				   (Convert.ToInt32(GetKeyState(0xA3)) & 0x8000) != 0) //R Ctrl
					return false;
			}

			if (base.PreProcessMessage(ref m))
				return true;

			// Esc goes to the hosted control only after the base pane has declined it.
			if (m.Msg == 0x100 && (int)m.WParam == 0x1B/*Esc*/ && toolWindow != null && toolWindow.HostedControl != null && toolWindow.HostedControl.PreProcessMessage(ref m))
				return true;

			return false;
		}

		public int QueryStatus(ref Guid pguidCmdGroup, uint cCmds, OLECMD[] prgCmds, IntPtr pCmdText)
		{
			// Stays OLECMDERR_E_UNKNOWNGROUP when there is no command service or the hosted
			// control is not a command target.
			int hr = (int)Microsoft.VisualStudio.OLE.Interop.Constants.OLECMDERR_E_UNKNOWNGROUP;
			var vsCmdService = ServiceManager.Commands as IVsCommandService;
			if (vsCmdService != null)
			{
				ICommandTarget hostedCommandTarget = null;
				if (toolWindow.HostedControl != null)
					hostedCommandTarget = toolWindow.HostedControl as ICommandTarget;
				if (hostedCommandTarget != null)
					hr = vsCmdService.QueryStatus(ref pguidCmdGroup, cCmds, prgCmds, pCmdText, hostedCommandTarget, null);
			}
			return hr;
		}

		public int Exec(ref Guid pguidCmdGroup, uint nCmdID, uint nCmdexecopt, IntPtr pvaIn, IntPtr pvaOut)
		{
			int hr = (int)Microsoft.VisualStudio.OLE.Interop.Constants.OLECMDERR_E_UNKNOWNGROUP;
			var vsCmdService = ServiceManager.Commands as IVsCommandService;
			if (vsCmdService != null)
			{
				ICommandTarget hostedCommandTarget = null;
				if (toolWindow.HostedControl != null)
					hostedCommandTarget = toolWindow.HostedControl as ICommandTarget;
				if (hostedCommandTarget != null)
					hr = vsCmdService.Exec(ref pguidCmdGroup, nCmdID, nCmdexecopt, pvaIn, pvaOut, hostedCommandTarget, null);
			}
			return hr;
		}
	}
}

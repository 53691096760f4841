/*
 * Builds tool windows when their host panes are created, not on request. OnToolWindowPaneCreated
 * turns a registered toolWindows entry into an IntegratedToolWindow, stores it in the entry's
 * Window, and maps it. CreateToolWindow asks for the frame by id, then only hands back that stored
 * window, throwing ExternalException if none is there.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Devart.Shell;
using Microsoft.VisualStudio.Shell.Interop;

namespace Devart.SytaTor.Integration.Services.Windows {
	internal class PackageWindowService : IntegrationWindowService {
		protected override IntegratedToolWindow CreateToolWindow(IntegratedToolWindowInfo info) {
			var guid = info.Id;
			var windowFrame = AddInWindow.FindWindowFrame(guid);
			if (info.Window == null)
				throw new ExternalException($"Failed to create tool window {info.Caption} '{info.Id}'.");

			return info.Window;
		}

		internal void OnToolWindowPaneCreated(Guid id, IVsWindowFrame windowFrame, Control host) {
			var ti = this.toolWindows.Find((window) => { return window.Id == id; });
			// Unknown ids and entries that already have a window are ignored, so only the first
			// callback for an id builds one.
			if (ti != null && ti.Window == null) {
				ToolWindowControlHost hostControl = new ToolWindowControlHost();

				var window = new IntegratedToolWindow(ti.Id, windowFrame.GetWindow(), windowFrame, hostControl, ti.ControlType, ti.AutoHides);
				window.Caption = ti.Caption;

				hostControl.Parent = host;
				// A negative ImageId, a missing Images service or a null image leaves the tab
				// without a picture.
				if (ti.ImageId >= 0) {
					var image = ServiceManager.Images?.GetImage(ti.ImageId);
					if (image != null)
						window.SetTabPicture(image);
				}
				ti.Window = window;
				this.MapWindow(window);
			}
		}
	}
}

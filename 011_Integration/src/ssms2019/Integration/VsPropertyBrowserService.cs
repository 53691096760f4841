/*
 * Pushes a selection to the Properties window on behalf of a tool window frame. It takes the
 * frame's service provider, gets its ITrackSelection, and hands it a SelectionContainer. The
 * container holds the selected objects, with the IComponent ones among them as the selectable set.
 * A null frame, the Properties window's own frame, a missing provider or a missing selection
 * tracker each end the call quietly. The only trace is a line written when the tracker lookup
 * throws.
 */
using System;
using Devart.Shell.Common;
using Devart.Shell.Studio;
using Microsoft.VisualStudio.Shell;
using SvcProvider = Microsoft.VisualStudio.Shell.ServiceProvider;
using System.Collections;
using System.ComponentModel;
using Microsoft.VisualStudio.Shell.Interop;
using Devart.SytaTor.Integration.Services.Windows;
using Devart.Shell;
using Devart.SytaTor.Integration.Interfaces;
using ManagementStudio = Microsoft.VisualStudio.Shell.Interop;
using OLE = Microsoft.VisualStudio.OLE.Interop;

namespace Devart.SytaTor.Integration
{
	public sealed class VsPropertyBrowserService : IVsPropertyBrowserService
	{
		private VsToolWindow propertyWindow;
		private Microsoft.VisualStudio.Shell.Interop.IVsUIShell uishell;

		public VsPropertyBrowserService()
		{
			// Needs ServiceManager.Windows and a registered package integration when constructed.
			propertyWindow = ServiceManager.Windows.FindToolWindow(ShellToolWindows.PropertyBrowser) as VsToolWindow;
			uishell = (Microsoft.VisualStudio.Shell.Interop.IVsUIShell)ServiceManager.GetService<IPackageIntegration>().GetService<ManagementStudio.SVsUIShell>();
		}

		public void UpdateSelectionContainer(IVsWindowFrame windowFrame, ICollection selectedObjects)
		{
			if (windowFrame == null)
				return;

			Guid toolClassId;
			windowFrame.GetGuidProperty((int)__VSFPROPID.VSFPROPID_GuidPersistenceSlot, out toolClassId);
			// The Properties window's own frame is left alone.
			if (toolClassId == ShellToolWindows.PropertyBrowser)
				return;

			// Retrieve the IServiceProvider cookie
			object oServiceProvider = null;
			IServiceProvider sp = null;
			windowFrame.GetProperty((int)__VSFPROPID.VSFPROPID_SPFrame, out oServiceProvider);
			if (oServiceProvider is OLE.IServiceProvider)
				sp = new SvcProvider(oServiceProvider as OLE.IServiceProvider);

			if (sp == null)
				return;

			// Get the IVsTrackSelection object which we need to update the selection container 
			ManagementStudio.ITrackSelection sel = null;
			try
			{
				sel = (ManagementStudio.ITrackSelection)sp.GetService(typeof(ManagementStudio.ITrackSelection));
			}
			catch (Exception e)
			{
				// The object variable is reused to hold the frame caption for the trace message.
				windowFrame.GetProperty((int)__VSFPROPID.VSFPROPID_Caption, out oServiceProvider);
				Tracer.WriteLine(string.Format("Failed to retrieve TrackSelection for \"{0}\": {1}", oServiceProvider, e.Message));
			}

			if (sel == null)
				return;

			// Update the selection
			SelectionContainer selectionContainer = new SelectionContainer(false, false);
			selectionContainer.SelectedObjects = selectedObjects;
			selectionContainer.SelectableObjects = GetSelectableObjects(selectedObjects);

			sel.OnSelectChange(selectionContainer);
		}

		/// <summary>
		/// Keeps only IComponent items: {component A, "x"} gives [A]. Returns null, not an empty
		/// list, for null input or when no item is a component.
		/// </summary>
		private static ICollection GetSelectableObjects(ICollection selectedObjects)
		{
			ArrayList selectables = null;
			if (selectedObjects == null)
				return null;

			IEnumerator i = selectedObjects.GetEnumerator();
			i.Reset();
			while (i.MoveNext())
			{
				IComponent currentObj = i.Current as IComponent;
				if (currentObj != null)
				{
					if (selectables == null)
						selectables = new ArrayList();
					selectables.Add(currentObj);
				}
			}
			return selectables;
		}
	}

}

/*
 * Lazily gets the editor adapters factory from the component model that the registered package
 * integration exposes. It uses the factory to map a native text view to its WPF host element and
 * text lines to their data buffer.
 */
using System;
using System.Windows;
using Devart.SytaTor.Integration.Interfaces;
using Microsoft.VisualStudio.TextManager.Interop;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.ComponentModelHost;
using Microsoft.VisualStudio.Editor;
using Microsoft.VisualStudio;
using Devart.Shell;
using Devart.Shell.Common;
using Microsoft.VisualStudio.Text;
using MEFServiceProvider = Microsoft.VisualStudio.Shell.ServiceProvider;
using OLE = Microsoft.VisualStudio.OLE.Interop;

namespace Devart.SytaTor.Integration
{
	class EditorAdapterService : IEditorAdapterService
	{
		private IVsEditorAdaptersFactoryService nativeService;
		/// <summary>
		/// Resolved on first access and cached for later calls, so the package integration must be
		/// registered by then.
		/// </summary>
		private IVsEditorAdaptersFactoryService NativeService
		{
			get
			{
				if (nativeService == null)
				{
					var componentModel = (IComponentModel)ServiceManager.GetService<IPackageIntegration>().GetService<SComponentModel>();
					nativeService = componentModel.GetService<IVsEditorAdaptersFactoryService>();
				}
				return nativeService;
			}
		}

		public EditorAdapterService()
		{
		}

		public FrameworkElement GetHostElement(IVsTextView view)
		{
			try
			{
				return NativeService.GetWpfTextView(view).VisualElement;
			}
			catch (Exception ex) when (ex.GetType().Name.Equals("InvalidMEFCacheException"))
			{
				throw new MessageException(ex.Message);
			}
		}

		public object GetDataBuffer(IVsTextLines textLines)
		{
			return NativeService.GetDataBuffer(textLines);
		}
	}
}

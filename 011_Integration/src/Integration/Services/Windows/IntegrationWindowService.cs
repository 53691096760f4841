using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Devart.Shell;
using Microsoft.VisualStudio.Shell.Interop;

namespace Devart.SytaTor.Integration.Services.Windows
{
	internal abstract class IntegrationWindowService : IWindowService
	{
		protected readonly List<IntegratedToolWindowInfo> toolWindows = new List<IntegratedToolWindowInfo>();

		public event WindowEventHandler WindowActivated;

		public event WindowEventHandler WindowDeactivated;

		public IWindow ActiveWindow { get; private set; }

		public IWin32Window DialogOwner
		{
			get { return ServiceManager.MainWindow; }
		}

		public virtual WindowsLayout Layout { get; set; }

		public void RegisterToolWindow(IntegratedToolWindowInfo info)
		{
			toolWindows.Add(info);
		}

		protected abstract IntegratedToolWindow CreateToolWindow(IntegratedToolWindowInfo info);

		protected void MapWindow(IntegratedToolWindow window)
		{
			window.Activated += (s, e) => SetActive(window);
			window.Closed += (s, e) =>
			{
				if (ActiveWindow == window)
					ActiveWindow = null;
				WindowDeactivated?.Invoke(window);
			};
		}

		private void SetActive(IWindow window)
		{
			if (ActiveWindow == window)
				return;
			if (ActiveWindow != null)
				WindowDeactivated?.Invoke(ActiveWindow);
			ActiveWindow = window;
			WindowActivated?.Invoke(window);
		}

		public IToolWindow FindToolWindow(Guid id)
		{
			var info = toolWindows.Find(window => window.Id == id);
			if (info == null)
				return null;
			return info.Window ?? (info.Window = CreateToolWindow(info));
		}

		public IDocumentWindow CreateDocumentWindow(IDocument document)
		{
			throw new NotSupportedException("Documents are opened in the host's windows.");
		}

		public void Load()
		{
		}

		public void Unload()
		{
			toolWindows.Clear();
		}
	}
}

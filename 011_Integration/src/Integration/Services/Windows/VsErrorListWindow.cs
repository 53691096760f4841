using System;
using EnvDTE80;
using Microsoft.VisualStudio.Shell.Interop;

namespace Devart.SytaTor.Integration.Services.Windows
{
	internal class VsErrorListWindow : IntegratedToolWindow
	{
		public VsErrorListWindow(Guid id, IVsWindowFrame frame, ToolWindowControlHost hostControl, ErrorList nativeWindow)
			: base(id, nativeWindow, frame, hostControl, null, false)
		{
			NativeWindow = nativeWindow;
		}

		public ErrorList NativeWindow { get; }
	}
}

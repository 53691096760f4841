using System;
using Microsoft.VisualStudio.Shell.Interop;

namespace Devart.SytaTor.Integration.Services.Windows
{
	internal class VsToolWindow : IntegratedToolWindow
	{
		public VsToolWindow(Guid id, IVsWindowFrame frame, ToolWindowControlHost hostControl)
			: base(id, null, frame, hostControl, null, false)
		{
		}
	}
}

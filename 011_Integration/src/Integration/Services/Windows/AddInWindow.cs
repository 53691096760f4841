using System;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;

namespace Devart.SytaTor.Integration.Services.Windows
{
	internal static class AddInWindow
	{
		public static IVsWindowFrame FindWindowFrame(Guid id)
		{
			var uiShell = Package.GetGlobalService(typeof(SVsUIShell)) as IVsUIShell;
			IVsWindowFrame frame = null;
			uiShell?.FindToolWindow((uint)__VSFINDTOOLWIN.FTW_fFindFirst, ref id, out frame);
			return frame;
		}

		public static object GetWindow(this IVsWindowFrame frame)
		{
			object view;
			frame.GetProperty((int)__VSFPROPID.VSFPROPID_DocView, out view);
			return view;
		}
	}
}

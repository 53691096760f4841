using System;
using Devart.Shell;
using Microsoft.VisualStudio.OLE.Interop;

namespace Devart.SytaTor.Integration.Interfaces
{
	public interface IVsCommandService
	{
		int QueryStatus(ref Guid pguidCmdGroup, uint cCmds, OLECMD[] prgCmds, IntPtr pCmdText, ICommandTarget target, object instance);

		int Exec(ref Guid pguidCmdGroup, uint nCmdID, uint nCmdexecopt, IntPtr pvaIn, IntPtr pvaOut, ICommandTarget target, object instance);
	}
}

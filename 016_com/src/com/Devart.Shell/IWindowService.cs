using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Devart.Shell
{
	[Guid("EB74E7D6-3491-41BC-8561-E9C31C715132")]
	public interface IWindowService : IService
	{
		IWindow ActiveWindow { get; }

		IWin32Window DialogOwner { get; }

		IToolWindow FindToolWindow(Guid id);

		IDocumentWindow CreateDocumentWindow(IDocument document);

		event WindowEventHandler WindowActivated;

		event WindowEventHandler WindowDeactivated;
	}
}

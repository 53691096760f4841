using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Devart.Shell
{
	[Guid("1FD0F2EC-4111-49B1-8786-9847FD1D26AC")]
	public interface IMessageService : IService
	{
		string DefaultCaption { get; }

		bool AskQuestion(IWin32Window owner, string text, params object[] args);

		void ShowError(IWin32Window owner, string text, params object[] args);

		void ShowError(IWin32Window owner, Exception exception);

		void ShowWarning(IWin32Window owner, string text, params object[] args);

		void ShowInformation(IWin32Window owner, string text, params object[] args);

		void ShowMessage(IWin32Window owner, string text, MessageIcon icon);

		int ShowMessage(IWin32Window owner, string text, string caption, string[] buttons, int defaultButton, int cancelButton, MessageIcon icon);
	}
}

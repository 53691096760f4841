/*
 * Adapts a DialogCommand to the dialog-presenter interface: showing the "dialog" runs the command
 * with a null parameter, ignores the owner window and reports OK.
 */
using System;
using System.Windows.Forms;
using bt;
using DialogPresentation;

namespace Dialogs
{
	internal class CommandDialog : IDialogPresenter, IDisposable
	{
		private DialogCommand command;

		public CommandDialog(DialogCommand command)
		{
			this.command = command;
		}

		public void Dispose()
		{
		}

		public DialogResult ShowDialog(IWin32Window owner)
		{
			this.command.Command.Execute(null);
			return DialogResult.OK;
		}
	}
}

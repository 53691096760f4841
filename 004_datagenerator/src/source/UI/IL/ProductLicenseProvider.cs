/*
 * Adapts an activation command to a modal dialog: showing it executes the command with a null
 * parameter and returns OK.
 */
using Dialogs;
using dx;

namespace Licensing.Dialogs
{
    using System;
    using System.Windows.Forms;

    internal class ActivationDialog : IModalDialog, IDisposable
    {
        private ActivationCommand command;

        public ActivationDialog(ActivationCommand command)
        {
            this.command = command;
        }

        #region Implementation of IModalDialog

        public void Dispose()
        {
        }

        public DialogResult ShowDialog(IWin32Window owner)
        {
            this.command.GetCommand().Execute(null);
            // OK is returned whenever Execute returns; an exception from the command propagates
            // instead.
            return DialogResult.OK;
        }

        #endregion
    }
}

/*
 * A dialog that is shown over an owner window, returns a Windows Forms dialog result and must be
 * disposed.
 */
using System;
using System.Windows.Forms;

namespace DialogPresentation {
    internal interface IDialogPresenter : IDisposable {
        DialogResult ShowDialog(IWin32Window owner);
    }
}

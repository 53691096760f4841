using System;
using System.Windows.Forms;

namespace Devart.Shell
{
	public interface IDialog : IDisposable
	{
		DialogResult ShowDialog();

		DialogResult ShowDialog(IWin32Window owner);
	}
}

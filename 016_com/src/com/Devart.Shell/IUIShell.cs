using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace Devart.Shell
{
	[Guid("575FB9C7-F5D0-4C08-B410-80F77830A09C")]
	public interface IUIShell : IService
	{
		void OpenFilesViaOpenDialog(IWin32Window owner, out Encoding encoding, string filter);

		IDocumentWindow OpenEditor(string moniker, Guid editorFactoryId, IDocumentData data, bool activate);
	}
}

using System.Windows.Forms;

namespace Devart.Shell.Common.Utils
{
	public class FolderBrowserDialogExtended
	{
		public string DirectoryPath { get; set; }

		public DialogResult ShowDialog(IWin32Window owner)
		{
			using (FolderBrowserDialog dialog = new FolderBrowserDialog { SelectedPath = DirectoryPath, ShowNewFolderButton = true })
			{
				DialogResult result = dialog.ShowDialog(owner);
				if (result == DialogResult.OK)
					DirectoryPath = dialog.SelectedPath;
				return result;
			}
		}
	}
}

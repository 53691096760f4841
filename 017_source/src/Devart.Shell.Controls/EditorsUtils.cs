using System.Windows.Forms;

namespace Devart.Shell.Controls
{
	public static class EditorsUtils
	{
		public static void FixPopupMenuImages(Control control)
		{
		}
	}
}

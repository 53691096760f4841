using System.Windows.Forms;

namespace Devart.Shell.Controls
{
	public static partial class WaitOverlayControl
	{
		public static WaitOverlayControlHandle Show(Control owner, WaitOverlayType type)
		{
			return Show(owner, 0);
		}
	}
}

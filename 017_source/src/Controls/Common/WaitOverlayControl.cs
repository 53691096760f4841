using System.Windows.Forms;

namespace Devart.Shell.Controls
{
	public static partial class WaitOverlayControl
	{
		public static WaitOverlayControlHandle Show(Control owner, int delay = 0)
		{
			WaitOverlayControlHandle handle = new WaitOverlayControlHandle(owner, new WaitOverlayOptions(), delay);
			handle.Start();
			return handle;
		}

		public static void Close(ref WaitOverlayControlHandle handle)
		{
			if (handle == null)
			{
				return;
			}
			handle.Stop();
			handle.Dispose();
			handle = null;
		}
	}
}

using System.Windows.Forms;

namespace Devart.Shell.Controls
{
	public interface IWaitContainer
	{
		WaitControl WaitControl { get; }

		bool Enabled { get; set; }
	}

	public class WaitControl
	{
		private readonly Control owner;
		private WaitOverlayControlHandle handle;

		private WaitControl(Control owner)
		{
			this.owner = owner;
		}

		public static WaitControl PlaceStandardWaitControl(Control owner, string text)
		{
			return new WaitControl(owner);
		}

		public void Begin()
		{
			if (handle == null)
				handle = WaitOverlayControl.Show(owner);
		}

		public void End()
		{
			WaitOverlayControl.Close(ref handle);
		}
	}

	public static class WaitContainerExtensions
	{
		public static void BeginWaiting(this IWaitContainer container)
		{
			container.Enabled = false;
			container.WaitControl.Begin();
		}

		public static void EndWaiting(this IWaitContainer container)
		{
			container.WaitControl.End();
			container.Enabled = true;
		}
	}
}

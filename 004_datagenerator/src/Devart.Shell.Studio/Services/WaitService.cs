using System.Windows.Forms;

namespace Devart.Shell.Studio
{
	public class WaitService : IWaitService
	{
		private int count;

		public void Start()
		{
			if (count++ == 0)
			{
				Cursor.Current = Cursors.WaitCursor;
			}
		}

		public void Stop()
		{
			if (count > 0 && --count == 0)
			{
				Cursor.Current = Cursors.Default;
			}
		}

		public void Load()
		{
		}

		public void Unload()
		{
			if (count > 0)
			{
				count = 0;
				Cursor.Current = Cursors.Default;
			}
		}
	}
}

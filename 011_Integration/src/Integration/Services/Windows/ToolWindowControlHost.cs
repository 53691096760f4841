using System.Windows.Forms;

namespace Devart.SytaTor.Integration.Services.Windows
{
	internal class ToolWindowControlHost : UserControl
	{
		public ToolWindowControlHost()
		{
			Dock = DockStyle.Fill;
		}
	}
}

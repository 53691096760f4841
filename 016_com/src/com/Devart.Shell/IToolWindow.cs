using System.Windows.Forms;

namespace Devart.Shell
{
	public interface IToolWindow : IWindow
	{
		Control HostedControl { get; }

		IHelpContext HelpContext { get; set; }
	}
}

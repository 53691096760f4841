using System.Windows.Forms;
using Devart.Shell;

namespace Resources2
{
	internal static class Messages
	{
		public static bool AskQuestion(IWin32Window owner, string text)
		{
			return ServiceManager.Messages != null && ServiceManager.Messages.AskQuestion(owner, text);
		}
	}
}

using System.IO;

namespace Devart.Shell
{
	public interface IShortcutSchemeComponent
	{
		Stream GetScheme();
	}
}

using System.Runtime.InteropServices;

namespace Devart.Shell
{
	[Guid("0614B3F1-EAE4-41A1-8CD8-D3DF2A786D37")]
	public interface IShortcutManager : IService
	{
		string GetShortcut(string context, ICommand command);
	}
}

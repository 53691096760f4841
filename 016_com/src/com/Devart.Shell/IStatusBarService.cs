using System.Runtime.InteropServices;

namespace Devart.Shell
{
	[Guid("E1DBB18E-E6B8-453C-93F9-A935CFF3C974")]
	public interface IStatusBarService : IService
	{
		void SetText(string text);

		void SetLineColumnChar(int line, int column, int character);

		void Clear();
	}
}

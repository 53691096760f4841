using System.Runtime.InteropServices;

namespace Devart.Shell
{
	[Guid("6A1AF1ED-084A-4332-A0FF-64B36BD81243")]
	public interface IHelpService : IService
	{
		void ShowHelpFromF1Keyword(string keyword);

		IHelpContext CreateEmptyHelpContext();
	}
}

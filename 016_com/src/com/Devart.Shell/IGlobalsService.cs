using System.Runtime.InteropServices;

namespace Devart.Shell
{
	[Guid("41FAF8AC-DCDF-4F69-9240-3773790AE5A3")]
	public interface IGlobalsService : IService
	{
	}
}

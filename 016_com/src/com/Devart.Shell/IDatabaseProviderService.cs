using System.Runtime.InteropServices;

namespace Devart.Shell
{
	[Guid("8F4C2D6A-1B7E-4F3A-A5C9-6D0E2B9F7A13")]
	public interface IDatabaseProviderService : IService
	{
		IDatabaseProvider this[string name] { get; }

		IDatabaseProvider this[int index] { get; }

		IDatabaseProvider this[System.Guid provider] { get; }

		int Count { get; }
	}
}

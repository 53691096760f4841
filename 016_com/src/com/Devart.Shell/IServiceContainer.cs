using System.Runtime.InteropServices;

namespace Devart.Shell
{
	[Guid("3C1A2F0E-6E47-4B8D-9A51-2D7C0B8E4F19")]
	public interface IServiceContainer
	{
	}
}

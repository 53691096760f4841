using System.Runtime.InteropServices;

namespace Devart.Shell
{
	[Guid("3D68E0F6-2F5B-4846-856F-1B7244422EAA")]
	public interface IWaitService : IService
	{
		void Start();

		void Stop();
	}
}

using System.Runtime.InteropServices;

namespace Devart.Shell
{
	[Guid("3D598883-1F39-4D4C-B486-A78EB6627AF1")]
	public interface IFeaturesService : IService
	{
		bool IsAvailable(string feature);
	}
}

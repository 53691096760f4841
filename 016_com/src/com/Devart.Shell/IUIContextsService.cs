using System.Runtime.InteropServices;

namespace Devart.Shell
{
	[Guid("A40568E5-B598-4A0F-90FD-9FA4DE580B45")]
	public interface IUIContextsService : IService
	{
	}
}

using System.Runtime.InteropServices;

namespace Devart.Shell
{
	[Guid("F93DB14F-13AE-48A5-95E4-4CD3D7F02019")]
	public interface IEventsService : IService
	{
		TEvent GetEvent<TEvent>() where TEvent : class, new();
	}
}

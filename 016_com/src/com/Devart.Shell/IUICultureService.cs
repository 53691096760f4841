using System.Runtime.InteropServices;

namespace Devart.Shell
{
	[Guid("26E16695-757A-47BD-9D30-F3CB0E3F8D3E")]
	public interface IUICultureService : IService
	{
	}
}

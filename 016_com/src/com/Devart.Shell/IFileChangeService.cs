using System.Runtime.InteropServices;

namespace Devart.Shell
{
	[Guid("2EA204DB-B804-4EB4-9210-B4ACB60AF17F")]
	public interface IFileChangeService : IService
	{
		void IgnoreFile(string fileName, bool ignore);
	}
}

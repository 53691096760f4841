using System.Runtime.InteropServices;

namespace Devart.Shell
{
	[Guid("7B5C01DB-8902-4926-9B80-2E1A556B8D7F")]
	public interface IAsyncOperationService : IService
	{
		bool IsRunning(string operationName);
	}
}

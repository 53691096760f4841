using System.Threading;

namespace Devart.Shell
{
	public interface IAsyncUIOperation : IAsyncOperation
	{
		CancellationToken CancellationToken { get; }
	}
}

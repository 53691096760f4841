namespace Devart.Shell
{
	public interface IAsyncOperation
	{
		bool CancelRequested { get; }

		bool HasCompleted { get; }
	}
}

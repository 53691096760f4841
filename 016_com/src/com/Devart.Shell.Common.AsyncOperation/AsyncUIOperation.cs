using System;
using System.Threading;
using System.Threading.Tasks;

namespace Devart.Shell.Common.AsyncOperation
{
	public abstract class AsyncUIOperation : IAsyncUIOperation
	{
		private CancellationTokenSource cancellation = new CancellationTokenSource();
		private Task task;

		public string Name { get; set; }

		public event EventHandler<AsyncOperationEventArgs> Completed;

		public event EventHandler<AsyncOperationEventArgs> Canceled;

		public event EventHandler<AsyncExceptionEventArgs> Failed;

		public CancellationToken CancellationToken
		{
			get { return cancellation.Token; }
		}

		public bool CancelRequested
		{
			get { return cancellation.IsCancellationRequested; }
		}

		public bool HasCompleted
		{
			get { return task != null && task.IsCompleted; }
		}

		protected abstract void DoWork();

		public void Start(bool wait)
		{
			if (cancellation.IsCancellationRequested)
				cancellation = new CancellationTokenSource();
			task = Task.Run(new Action(Run));
			if (wait)
				WaitUntilDone();
		}

		private void Run()
		{
			try
			{
				DoWork();
			}
			catch (Exception e) when (!(e is OperationCanceledException) || !CancelRequested)
			{
				Failed?.Invoke(this, new AsyncExceptionEventArgs(this, e));
				return;
			}
			catch (OperationCanceledException)
			{
			}
			if (CancelRequested)
				Canceled?.Invoke(this, new AsyncOperationEventArgs(this));
			else
				Completed?.Invoke(this, new AsyncOperationEventArgs(this));
		}

		public void Cancel()
		{
			cancellation.Cancel();
		}

		public void WaitUntilDone()
		{
			task?.Wait();
		}
	}
}

using System;
using System.ComponentModel;
using System.Threading;

namespace Devart.Shell.Common.AsyncOperation
{
	public abstract class AsyncOperation : IAsyncOperation
	{
		private readonly ISynchronizeInvoke syncInvoke;
		private readonly bool invokeDone;
		private Exception error;

		protected AsyncOperation()
		{
		}

		protected AsyncOperation(ISynchronizeInvoke syncInvoke, bool invokeDone)
		{
			this.syncInvoke = syncInvoke;
			this.invokeDone = invokeDone;
			IsDone = true;
		}

		public event EventHandler<AsyncOperationEventArgs> Done;

		public bool IsDone { get; protected set; }

		public bool HasCompleted { get; protected set; }

		public bool CancelRequested { get; protected set; }

		public virtual void Cancel()
		{
			CancelRequested = true;
		}

		public void Start(bool synchronous)
		{
			CancelEventArgs e = new CancelEventArgs();
			OnStart(e);
			if (e.Cancel)
				return;
			IsDone = HasCompleted = false;
			error = null;
			if (synchronous)
				Run();
			else
				new Thread(Run) { IsBackground = true }.Start();
		}

		protected virtual void OnStart(CancelEventArgs e)
		{
		}

		protected virtual void DoWork()
		{
		}

		private void Run()
		{
			try
			{
				DoWork();
				HasCompleted = true;
			}
			catch (Exception e)
			{
				error = e;
			}
			if (invokeDone && syncInvoke != null && syncInvoke.InvokeRequired)
				syncInvoke.Invoke(new Action(OnDone), null);
			else
				OnDone();
		}

		private void OnDone()
		{
			IsDone = true;
			if (error != null)
				ServiceManager.HandleException(this, error);
			if (Done != null)
				Done(this, new AsyncOperationEventArgs(this));
		}
	}
}

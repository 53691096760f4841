using System;
using System.Threading;

namespace Devart.Shell.Core.Dispatch
{
	public class SyncInvokeCompleteEventArgs : SyncInvokeEventArgs
	{
		private readonly Exception exception;

		public SyncInvokeCompleteEventArgs(Thread thread, Delegate method, object[] args, Exception exception)
			: base(thread, method, args)
		{
			this.exception = exception;
		}

		public Exception Exception
		{
			get { return exception; }
		}
	}
}

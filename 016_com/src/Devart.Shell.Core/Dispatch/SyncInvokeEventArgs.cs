using System;
using System.Threading;

namespace Devart.Shell.Core.Dispatch
{
	public class SyncInvokeEventArgs : EventArgs
	{
		private readonly Thread thread;
		private readonly Delegate method;
		private readonly object[] args;

		public SyncInvokeEventArgs(Thread thread, Delegate method, object[] args)
		{
			this.thread = thread;
			this.method = method;
			this.args = args;
		}

		public Thread Thread
		{
			get { return thread; }
		}

		public Delegate Method
		{
			get { return method; }
		}

		public object[] Args
		{
			get { return args; }
		}
	}
}

/*
 * Runs each delegate at once on the calling thread, so InvokeRequired is false. BeginInvoke calls
 * Invoke and wraps its return value in a completed result, which EndInvoke unwraps. Dispose only
 * sets a flag.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;

namespace Devart.Shell.Core.Dispatch
{
	public sealed class SyncDispatcher : IDispatcher
	{
		#region Nested type: SyncResult

		private class SyncResult : IAsyncResult
		{
			/// <summary>
			/// One shared event, created already signalled, serves every result, so waiting on it
			/// returns at once.
			/// </summary>
			private static readonly ManualResetEvent _mocResult = new ManualResetEvent(true);
			private readonly object _state;

			public SyncResult(object state)
			{
				_state = state;
			}

			#region IAsyncResult Members

			public bool IsCompleted => true;

			public WaitHandle AsyncWaitHandle => _mocResult;

			public object AsyncState => _state;

			public bool CompletedSynchronously => true;

			#endregion
		}

		#endregion

		public SyncDispatcher()
		{
			// Stops Windows Forms from installing its synchronization context when controls are
			// created. The setting is static and affects the whole process.
			WindowsFormsSynchronizationContext.AutoInstall = false;
		}

		#region IDispatcher Members

		public void Dispose()
		{
			IsDisposed = true;
		}

		public bool IsDisposed { get; private set; }

		#endregion

		#region ISynchronizeInvoke Members

		public bool InvokeRequired => false;

		public IAsyncResult BeginInvoke(Delegate method, object[] args)
		{
			return new SyncResult(Invoke(method, args));
		}

		public object EndInvoke(IAsyncResult result)
		{
			// AsyncState holds the delegate's return value here, not caller state.
			return result.AsyncState;
		}

		public object Invoke(Delegate method, object[] args)
		{
			return method.DynamicInvoke(args);
		}

		#endregion
	}
}

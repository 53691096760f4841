using System;
using Devart.SytaTor;

namespace Devart.Shell.Common.AsyncOperation
{
	public class ConnectionOpenOperation : AsyncOperation
	{
		private IDataConnectionSupport[] connections;

		public event EventHandler<AsyncExceptionEventArgs> Failed;

		public void OpenConnections(IDataConnectionSupport[] connectionSupports, bool asynchronous)
		{
			connections = connectionSupports;
			Start(!asynchronous);
		}

		protected override void DoWork()
		{
			try
			{
				foreach (IDataConnectionSupport connection in connections)
				{
					if (!connection.IsOpen)
						connection.Open();
				}
			}
			catch (Exception ex)
			{
				if (Failed == null)
					throw;
				Failed(this, new AsyncExceptionEventArgs(this, ex));
			}
		}
	}
}

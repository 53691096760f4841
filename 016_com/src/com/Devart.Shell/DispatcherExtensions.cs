using System;

namespace Devart.Shell
{
	public static class DispatcherExtensions
	{
		public static void InvokeIfRequired(this IDispatcher dispatcher, Action action, bool synchronous)
		{
			if (dispatcher == null)
			{
				throw new ArgumentNullException(nameof(dispatcher));
			}
			if (action == null)
			{
				throw new ArgumentNullException(nameof(action));
			}
			if (dispatcher.IsDisposed)
			{
				return;
			}
			if (!dispatcher.InvokeRequired)
			{
				action();
				return;
			}
			if (synchronous)
			{
				dispatcher.Invoke(action, null);
			}
			else
			{
				dispatcher.BeginInvoke(action, null);
			}
		}
	}
}

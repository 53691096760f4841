using System;

namespace Devart.Shell.Common.Utils
{
	public static class DisposableExtensions
	{
		public static void TryDispose(this object instance)
		{
			IDisposable disposable = instance as IDisposable;
			if (disposable != null)
				disposable.Dispose();
		}
	}
}

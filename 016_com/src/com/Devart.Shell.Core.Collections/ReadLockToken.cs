using System;
using System.Threading;

namespace Devart.Shell.Core.Collections
{
	public sealed class ReadLockToken : IDisposable
	{
		private ReaderWriterLockSlim _lock;

		public ReadLockToken(ReaderWriterLockSlim lockSlim)
		{
			if (lockSlim == null)
				throw new ArgumentNullException(nameof(lockSlim));
			_lock = lockSlim;
			_lock.EnterReadLock();
		}

		public void Dispose()
		{
			var lockSlim = _lock;
			if (lockSlim == null)
				return;
			_lock = null;
			lockSlim.ExitReadLock();
		}
	}
}

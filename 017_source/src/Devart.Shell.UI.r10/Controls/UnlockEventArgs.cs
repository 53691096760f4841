using System;

namespace Devart.Shell.Controls
{
	/// <summary>
	/// Represents an arguments for the ViewLockManager.BeforeUnlock event.
	/// </summary>
	public class UnlockEventArgs : EventArgs
	{
		private readonly bool _afterError;

		/// <summary>
		/// Initializes a new instance of the <see cref="UnlockEventArgs"/> class.
		/// </summary>
		public UnlockEventArgs(bool afterError) : base()
		{
			_afterError = afterError;
		}
		/// <summary>
		/// Indicates whether a View is unlocked after exception during BeginUpdate or BeginUnboundLoad has been thrown.
		/// </summary>
		public bool AfterError => _afterError;
	}
}

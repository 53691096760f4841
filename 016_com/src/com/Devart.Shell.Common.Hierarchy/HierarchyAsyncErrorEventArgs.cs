using System;

namespace Devart.Shell.Common.Hierarchy
{
	public class HierarchyAsyncErrorEventArgs : AsyncExceptionEventArgs
	{
		public HierarchyAsyncErrorEventArgs(IAsyncOperation asyncOperation, Exception exception, bool canContinue, bool abortedByUser, INode node)
			: base(asyncOperation, exception)
		{
			CanContinue = canContinue;
			AbortedByUser = abortedByUser;
			Node = node;
			ErrorAction = HierarchyErrorAction.Abort;
		}

		public bool CanContinue { get; private set; }

		public bool AbortedByUser { get; private set; }

		public INode Node { get; private set; }

		public HierarchyErrorAction ErrorAction { get; set; }
	}
}

/*
 * Runs a lazy-content accessor delegate as an asynchronous UI operation, passing it this accessor,
 * the node and the save flag; set Node and SaveContent before DoWork reads them.
 */
using Devart.Shell.Common.AsyncOperation;

namespace Devart.Shell.Common.Hierarchy
{
	internal class NodeAsyncContentAccessor : AsyncUIOperation
	{
		private readonly LazyContentAccessorAction _action;
		private INode _node;
		private bool _saveContentFlag;

		public NodeAsyncContentAccessor(LazyContentAccessorAction action)
		{
			_action = action;
		}

		public INode Node
		{
			get { return _node; }
			set { _node = value; }
		}

		public bool SaveContent
		{
			get { return _saveContentFlag; }
			set { _saveContentFlag = value; }
		}

		protected override void DoWork()
		{
			// Abort is only the starting error action; the delegate may change it by reference,
			// but DoWork ignores the result.
			var action = HierarchyErrorAction.Abort;
			_action(this, Node, SaveContent, true, ref action);
		}
	}
}

using System.Collections;
using Devart.Shell.Common.AsyncOperation;

namespace Devart.Shell.Common.Hierarchy
{
	public static class HierarchyOperations
	{
		public delegate IList LoadChildrenFunction(IAsyncUIOperation operation, INode node, bool recursive, bool lockSyncRoot, ref HierarchyErrorAction action);

		public delegate void RefreshFunction(IAsyncUIOperation operation, INode node, bool force);

		public class LoadChildrenOperation : AsyncUIOperation
		{
			private readonly LoadChildrenFunction function;

			public LoadChildrenOperation(LoadChildrenFunction function)
			{
				this.function = function;
			}

			public INode NodeToExpand { get; set; }

			public bool Recursive { get; set; }

			protected override void DoWork()
			{
				HierarchyErrorAction action = HierarchyErrorAction.Abort;
				function(this, NodeToExpand, Recursive, true, ref action);
			}
		}

		public class RefreshOperation : AsyncUIOperation
		{
			private readonly RefreshFunction function;

			public RefreshOperation(RefreshFunction function)
			{
				this.function = function;
			}

			public INode ExpandingNode { get; set; }

			public bool ForceUpdate { get; set; }

			protected override void DoWork()
			{
				function(this, ExpandingNode, ForceUpdate);
			}
		}
	}
}

using System;

namespace Devart.Shell
{
	public class NodeEventArgs : EventArgs
	{
		public NodeEventArgs(IHierarchy hierarchy, INode node)
		{
			Hierarchy = hierarchy;
			Node = node;
		}

		public IHierarchy Hierarchy { get; private set; }

		public INode Node { get; private set; }
	}
}

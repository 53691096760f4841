namespace Devart.Shell
{
	public class NodeAddedEventArgs : NodeEventArgs
	{
		public NodeAddedEventArgs(IHierarchy hierarchy, INode parentNode, INode prevSiblingNode, INode node)
			: base(hierarchy, node)
		{
			ParentNode = parentNode;
			PrevSiblingNode = prevSiblingNode;
		}

		public INode ParentNode { get; private set; }

		public INode PrevSiblingNode { get; private set; }
	}
}

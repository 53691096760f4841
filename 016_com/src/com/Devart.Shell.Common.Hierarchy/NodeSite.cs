using System.Collections.Generic;

namespace Devart.Shell.Common.Hierarchy
{
	public class NodeSite
	{
		private readonly List<INode> nodes = new List<INode>();

		public NodeSite(object instance, INode node)
		{
			Instance = instance;
			nodes.Add(node);
		}

		public object Instance { get; private set; }

		public int NodeCount
		{
			get { return nodes.Count; }
		}

		public INode this[int index]
		{
			get { return nodes[index]; }
		}

		public void AddNode(INode node)
		{
			nodes.Add(node);
		}

		public void RemoveNode(INode node)
		{
			nodes.Remove(node);
		}
	}
}

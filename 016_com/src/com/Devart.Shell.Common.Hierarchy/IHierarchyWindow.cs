namespace Devart.Shell.Common.Hierarchy
{
	public interface IHierarchyWindow
	{
		bool IsNodeSelected(INode node);

		System.Collections.Generic.IList<INode> SelectedNodes { get; }
	}
}

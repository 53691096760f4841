namespace Devart.Shell.Common.Hierarchy
{
	public interface IHierarchyWindow
	{
		bool IsNodeSelected(INode node);
	}
}

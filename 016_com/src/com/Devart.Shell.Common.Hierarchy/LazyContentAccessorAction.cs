namespace Devart.Shell.Common.Hierarchy
{
	public delegate void LazyContentAccessorAction(IAsyncUIOperation operation, INode node, bool saveContent, bool lockSyncRoot, ref HierarchyErrorAction action);
}

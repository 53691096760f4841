namespace Devart.Shell.Common.Hierarchy
{
	public enum HierarchyErrorAction
	{
		Default,
		Abort,
		Continue
	}
}

/*
 * States a search result can be in: exists, line point, or deleted.
 */
namespace Devart.Shell
{
	public enum SearchResultState
	{
		Exists,
		LinePoint,
		Deleted
	}
}

namespace Devart.Shell
{
	public enum FilterUsages
	{
		Open,
		Document
	}
}

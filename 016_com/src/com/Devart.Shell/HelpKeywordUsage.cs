namespace Devart.Shell
{
	public enum HelpKeywordUsage
	{
		File,
		Text
	}
}

namespace Devart.Shell
{
	public class HelpKeyword
	{
		public HelpKeyword(string keyword, HelpKeywordUsage usage)
		{
			Keyword = keyword;
			Usage = usage;
		}

		public string Keyword { get; private set; }

		public HelpKeywordUsage Usage { get; private set; }
	}
}

using System.Collections.Generic;

namespace Devart.Shell.Common
{
  public static class CommonHelpKeywords
  {
    public const string OptionValueEditor = "OptionValueEditor";

    public const string SavePrompt = "SavePrompt";

    private static readonly Dictionary<string, string> webKeywords = new Dictionary<string, string>();

    public static void AddWebKeywordTable(Dictionary<string, string> table)
    {
      lock (webKeywords)
      {
        foreach (KeyValuePair<string, string> pair in table)
          webKeywords[pair.Key] = pair.Value;
      }
    }

    public static string GetWebTopic(string keyword)
    {
      string topic;
      lock (webKeywords)
        return keyword != null && webKeywords.TryGetValue(keyword, out topic) ? topic : null;
    }
  }
}

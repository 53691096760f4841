using System.Collections.Generic;

namespace Devart.Shell.Common
{
  public static class CommonHelpKeywords
  {
    public const string OptionValueEditor = "OptionValueEditor";

    public const string SavePrompt = "SavePrompt";

    public const string CustomFilterDialog = "Devart.Shell.CustomFilterDialog";

    public const string FilterBuilderDialog = "Devart.Shell.FilterBuilderDialog";

    public const string VisibleColumns = "Devart.Shell.VisibleColumns";

    public const string TextEditor = "Devart.Shell.TextEditor";

    public const string XmlEditor = "Devart.Shell.XmlEditor";

    public const string CodeEditor = "Devart.Shell.CodeEditor";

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

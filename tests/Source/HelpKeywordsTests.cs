using System.Linq;
using System.Reflection;
using Devart.Shell.Common;
using Devart.SytaTor;
using Xunit;

namespace Tests.Source
{
  public class HelpKeywordsTests
  {
    [Fact]
    public void EveryKeywordFindsItsWebTopic()
    {
      Assert.Equal("sytaTor_Studio_for_SQL_Server_Start_Page", CommonHelpKeywords.GetWebTopic(HelpKeywords.StartPage));
      foreach (FieldInfo field in typeof(HelpKeywords).GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => ((string)f.GetValue(null)).StartsWith("Devart.SytaTor.SqlServer.")))
        Assert.NotNull(CommonHelpKeywords.GetWebTopic((string)field.GetValue(null)));
      Assert.Null(CommonHelpKeywords.GetWebTopic("Devart.SytaTor.SqlServer.Unknown"));
    }
  }
}

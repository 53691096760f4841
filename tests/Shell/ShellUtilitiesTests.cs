using System.Collections.Generic;
using System.Text.RegularExpressions;
using Devart.Shell.Core.Runtime;
using Devart.Shell.Core.Utils;
using Devart.Shell.Common;
using Xunit;

namespace Tests.Shell
{
  public class ShellUtilitiesTests
  {
    [Fact]
    public void FindPatternBecomesRegexWithTaggedExpressions()
    {
      string pattern = PatternBuilder.MakeRegexPattern("<{:i}:b=:b:z", out int tags);

      Match match = Regex.Match("set total = 42", pattern);
      Assert.Equal(1, tags);
      Assert.True(match.Success);
      Assert.Equal("total", match.Groups[1].Value);
    }

    [Fact]
    public void LineBreakTokenMatchesLfOnlyText()
    {
      string pattern = PatternBuilder.MakeRegexPattern("end;\\nbegin", out _);

      Assert.Matches(pattern, "end;\nbegin");
    }

    [Fact]
    public void NameGeneratorAvoidsExistingNames()
    {
      List<string> existing = new List<string> { "Table 1", "table 2", "Orders", "Orders - Copy" };

      Assert.Equal("Table 3", NameGenerator.GenerateName("Table", existing));
      Assert.Equal("Orders - Copy (2)", NameGenerator.CreateCopyOf("Orders", existing));
      Assert.Equal("Customers", NameGenerator.CreateCopyOf("Customers", existing));
      Assert.Equal("Orders (2)", NameGenerator.CreateNextName("Orders", existing));
      Assert.Equal("a, b and c", NameGenerator.JoinNames(new[] { "a", "b", "c" }));
      Assert.Equal("a, b and 2 more", NameGenerator.JoinNames(new[] { "a", "b", "c", "d" }, limit: 2));
    }

    [Fact]
    public void QueryInputCountsAsCancel()
    {
      Assert.True(Severity.QueryInput.IsCancel());
      Assert.True(Severity.Terminate.IsCancel());
      Assert.False(Severity.OK.IsCancel());
      Assert.False(Severity.Warning.IsCancel());
    }
  }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Devart.SytaTor.Compare;
using Devart.SytaTor.DataGeneration.Generators;
using Devart.SytaTor.DataGeneration.Generators.MySql;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Devart.SytaTor.DataGeneration.Options;
using Devart.SytaTor.DataGeneration.Validate;
using Xunit;

namespace Tests.DataGeneration
{
  public class RegularExpressionAndWeightedListTests
  {
    private class ExpressionOptions : MySqlRegularExpressionGeneratorOptions
    {
      public List<ValidationSummary> Validate()
      {
        return GetValidateSummaries();
      }
    }

    private static List<object> Generate<T>(DataGenerator<T> generator, int count)
    {
      return Enumerable.Range(0, count).Select(i => generator.Generate(null)).ToList();
    }

    private static string ToDotNetRegex(string expression)
    {
      string result = Regex.Replace(expression, "\\$\"\\d+\"", string.Empty);
      result = result.Replace("\\D", "[1-9]").Replace("\\b", "[01]").Replace("\\h", "[0-9A-F]").Replace("{,", "{0,");
      return "^(?:" + result + ")$";
    }

    [Theory]
    [InlineData("[0-9A-Z]+")]
    [InlineData("(19|20)\\d\\d-(\\D|1[0-2])-(0\\D|1\\D|2[0-8]) ((\\b\\d)|(2[0-3])):[0-5]\\d:[0-5]\\d((.\\d{1,7})?)")]
    [InlineData("-?\\D\\d{,2}(.\\D)?")]
    [InlineData("[a-z]{3,5}\\.[a-z_]+@(mail|post)\\.com")]
    [InlineData("(\\h{2})+")]
    [InlineData("(-?(1[0-1][0-9])|([0-9]{1,2})|(12[0-7]))$\"99\"|(-128)$\"1\"")]
    public void RegularExpressionValuesMatchTheirExpression(string expression)
    {
      var options = new MySqlRegularExpressionGeneratorOptions { Expression = expression, SeedValue = 5 };
      List<object> values = Generate(new MySqlRegularExpressionGenerator(options), 300);

      Assert.All(values, v => Assert.Matches(ToDotNetRegex(expression), (string)v));
      Assert.True(values.Distinct().Count() > 10);
    }

    [Fact]
    public void BranchWeightsAndTypeRangesOfTheTinyintDefaultHold()
    {
      var options = new MySqlRegularExpressionGeneratorOptions { Expression = "(-?(1[0-1][0-9])|([0-9]{1,2})|(12[0-7]))$\"99\"|(-128)$\"1\"", SeedValue = 2 };
      List<int> values = Generate(new MySqlRegularExpressionGenerator(options), 5000).Select(v => int.Parse((string)v)).ToList();

      Assert.All(values, v => Assert.InRange(v, -128, 127));
      Assert.InRange(values.Count(v => v == -128), 10, 120);
    }

    [Fact]
    public void InvalidExpressionIsReportedByValidation()
    {
      Assert.Single(new ExpressionOptions { Expression = "(ab|c" }.Validate());
      Assert.Single(new ExpressionOptions { Expression = "[a-z]{3,1}" }.Validate());
      Assert.Empty(new ExpressionOptions { Expression = "[a-z]{1,3}" }.Validate());
      Assert.ThrowsAny<ArgumentException>(() => new MySqlRegularExpressionGenerator(new MySqlRegularExpressionGeneratorOptions { Expression = "(ab" }));
    }

    [Fact]
    public void WeightedListsFollowTheirWeights()
    {
      var single = new MySqlWeightedListGeneratorSingleValuesOptions { SeedValue = 7 };
      single.Values = new List<WeightedListItem> { new WeightedListItem("A", 25), new WeightedListItem("B", 15), new WeightedListItem("C", 10) };
      var range = new MySqlWeightedListGeneratorRangeValuesOptions { SeedValue = 7 };
      range.Values = new List<WeightedListItem> { new WeightedListItem(new WeightedListRangeItem(11, 22), 90), new WeightedListItem(new WeightedListRangeItem(100, 200), 10) };
      var regex = new MySqlWeightedListGeneratorRegexValuesOptions { SeedValue = 7 };
      regex.Values = new List<WeightedListItem> { new WeightedListItem("[a-z]+", 1), new WeightedListItem("[0-9]+", 99) };
      var nested = new MySqlWeightedListGeneratorNestedValuesOptions { SeedValue = 7 };
      nested.Values = new List<WeightedListItem>
      {
        new WeightedListItem(new List<WeightedListItem> { new WeightedListItem("x", 1), new WeightedListItem("y", 9) }, 80),
        new WeightedListItem(new List<WeightedListItem> { new WeightedListItem("z", 1) }, 20)
      };

      List<object> singles = Generate(new MySqlWeightedListGeneratorSingleValues(single), 5000);
      List<int> ranges = Generate(new MySqlWeightedListGeneratorRangeValues(range), 5000).Cast<int>().ToList();
      List<string> regexes = Generate(new MySqlWeightedListGeneratorRegexValues(regex), 5000).Cast<string>().ToList();
      List<object> nesteds = Generate(new MySqlWeightedListGeneratorNestedValues(nested), 5000);

      Assert.InRange(singles.Count(v => (string)v == "A"), 2200, 2800);
      Assert.InRange(singles.Count(v => (string)v == "C"), 800, 1200);
      Assert.All(ranges, v => Assert.True(v >= 11 && v <= 22 || v >= 100 && v <= 200));
      Assert.InRange(ranges.Count(v => v >= 100), 300, 700);
      Assert.InRange(regexes.Count(v => Regex.IsMatch(v, "^[a-z]+$")), 10, 120);
      Assert.All(regexes, v => Assert.Matches("^([a-z]+|[0-9]+)$", v));
      Assert.InRange(nesteds.Count(v => (string)v == "y"), 3300, 3900);
      Assert.InRange(nesteds.Count(v => (string)v == "z"), 800, 1200);
    }

    [Fact]
    public void UniqueStringsAreDistinctByTheColumnsCollation()
    {
      var insensitive = new MySqlVarcharGeneratorOptions { MinLength = 1, MaxLength = 1, Unique = true, SeedValue = 3, Collation = new CollationInfo("utf8mb4_general_ci", "utf8mb4", false) };
      var binary = new MySqlVarcharGeneratorOptions { MinLength = 1, MaxLength = 1, Unique = true, SeedValue = 3, Collation = new CollationInfo("utf8mb4_bin", "utf8mb4", true) };

      var generator = new MySqlVarcharGenerator(insensitive);
      List<object> values = Generate(generator, 36);

      Assert.Equal(36, values.Cast<string>().Distinct(StringComparer.OrdinalIgnoreCase).Count());
      Assert.Throws<InvalidOperationException>(() => generator.Generate(null));
      Assert.Equal(62, Generate(new MySqlVarcharGenerator(binary), 62).Distinct().Count());
    }

    [Fact]
    public void BigintRangesGoBeyondInt32()
    {
      List<ulong> unsigned = Generate(new MySqlUnsignedBigIntegerGenerator(new MySqlUnsignedBigIntGeneratorOptions { SeedValue = 4 }), 50).Cast<ulong>().ToList();
      List<long> signed = Generate(new MySqlBigIntegerGenerator(new BigIntegerGeneratorOptions { SeedValue = 4 }), 50).Cast<long>().ToList();

      Assert.Contains(unsigned, v => v > int.MaxValue);
      Assert.Contains(signed, v => v < int.MinValue);
      Assert.Contains(signed, v => v > int.MaxValue);
      Assert.Equal(new MySqlBigIntegerGenerator(new BigIntegerGeneratorOptions { MinValue = 3_000_000_000L, MaxValue = 3_000_000_000L, Unique = true }).Generate(null), 3_000_000_000L);
    }
  }
}

using System;
using System.Collections.Generic;
using System.Linq;
using Devart.SytaTor.DataGeneration.Generators.MySql;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Xunit;

namespace Tests.DataGeneration
{
  public class IntegerGeneratorTests
  {
    private static List<object> Generate(MySqlIntegerGeneratorOptions options, int count)
    {
      var generator = new MySqlIntegerGenerator(options);
      return Enumerable.Range(0, count).Select(i => generator.Generate(null)).ToList();
    }

    private static MySqlIntegerGeneratorOptions Options(int min, int max, int seed, bool unique)
    {
      return new MySqlIntegerGeneratorOptions { MinValue = min, MaxValue = max, SeedValue = seed, Unique = unique, RowsCountToGenerate = 500 };
    }

    [Fact]
    public void ValuesStayWithinTheRangeAndRepeatWithTheSameSeed()
    {
      List<object> first = Generate(Options(-50, 70, 42, false), 500);
      List<object> again = Generate(Options(-50, 70, 42, false), 500);
      List<object> otherSeed = Generate(Options(-50, 70, 7, false), 500);

      Assert.All(first, v => Assert.InRange((int)v, -50, 70));
      Assert.Contains(-50, first.Cast<int>());
      Assert.Contains(70, first.Cast<int>());
      Assert.Equal(first, again);
      Assert.NotEqual(first, otherSeed);
    }

    [Fact]
    public void NullsComeInTheProportionTheOptionsAllow()
    {
      MySqlIntegerGeneratorOptions options = Options(1, 1000, 3, false);
      options.AllowNulls = true;
      options.NullProportion = 30;

      List<object> values = Generate(options, 1000);

      int nulls = values.Count(v => v is DBNull);
      Assert.InRange(nulls, 200, 400);
      Assert.All(values.Where(v => !(v is DBNull)), v => Assert.InRange((int)v, 1, 1000));
    }

    [Fact]
    public void UniqueModeGivesDistinctValuesUntilTheRangeIsUsedUp()
    {
      List<object> values = Generate(Options(1, 20, 5, true), 20);

      Assert.Equal(Enumerable.Range(1, 20), values.Cast<int>().OrderBy(v => v));

      var generator = new MySqlIntegerGenerator(Options(1, 5, 5, true));
      for (int i = 0; i < 5; i++)
        generator.Generate(null);
      Assert.Throws<InvalidOperationException>(() => generator.Generate(null));
    }
  }
}

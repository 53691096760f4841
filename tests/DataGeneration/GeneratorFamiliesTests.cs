using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Devart.SytaTor.DataGeneration.Generators;
using Devart.SytaTor.DataGeneration.Generators.MySql;
using Devart.SytaTor.DataGeneration.MySql.Generators;
using Devart.SytaTor.DataGeneration.MySql.Generators.Base;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Devart.SytaTor.DataGeneration.Options;
using Xunit;

namespace Tests.DataGeneration
{
  public class GeneratorFamiliesTests
  {
    private static List<object> Generate<T>(DataGenerator<T> generator, int count)
    {
      return Enumerable.Range(0, count).Select(i => generator.Generate(null)).ToList();
    }

    [Fact]
    public void IntegerSizesStayWithinTheirTypeRanges()
    {
      List<object> tiny = Generate(new MySqlTinyIntegerGenerator(new MySqlTinyIntegerGeneratorOptions { SeedValue = 1 }), 300);
      List<object> small = Generate(new MySqlUnsignedSmallIntegerGenerator(new MySqlUnsignedSmallIntegerGeneratorOptions { SeedValue = 1 }), 300);
      List<object> year = Generate(new MySqlYearGenerator(new MySqlYearGeneratorOptions { SeedValue = 1 }), 300);
      List<object> bit = Generate(new MySqlBitGenerator(new MySqlBitGeneratorOptions { SeedValue = 1 }), 50);
      List<object> big = Generate(new MySqlBigIntegerGenerator(new BigIntegerGeneratorOptions { MinValue = -5, MaxValue = 5, SeedValue = 1, Unique = true }), 11);

      Assert.All(tiny, v => Assert.InRange((short)v, (short)-128, (short)127));
      Assert.All(small, v => Assert.InRange((ushort)v, (ushort)0, ushort.MaxValue));
      Assert.All(year, v => Assert.InRange((short)v, (short)1901, (short)2155));
      Assert.Equal(new long[] { 0, 1 }, bit.Cast<long>().Distinct().OrderBy(v => v));
      Assert.Equal(Enumerable.Range(-5, 11).Select(v => (long)v), big.Cast<long>().OrderBy(v => v));
      Assert.IsType<uint>(new MySqlUnsignedIntegerGenerator(new MySqlUnsignedIntegerGeneratorOptions()).Generate(null));
    }

    [Fact]
    public void DecimalAndFloatingPointValuesFitPrecisionScaleAndRange()
    {
      var decimalOptions = new DecimalGeneratorOptions { Precision = 5, Scale = 2, SeedValue = 3 };
      decimalOptions.MinValue = decimalOptions.DefaultMinValue;
      decimalOptions.MaxValue = decimalOptions.DefaultMaxValue;
      List<decimal> decimals = Generate(new MySqlDecimalGenerator(decimalOptions), 300).Cast<decimal>().ToList();
      List<double> doubles = Generate(new MySqlDoubleGenerator(new MySqlDoubleGeneratorOptions { MinValue = -1.5, MaxValue = 2.5, Scale = 1, SeedValue = 3 }), 300).Cast<double>().ToList();
      List<float> floats = Generate(new MySqlUnsignedFloatGenerator(new MySqlFloatGeneratorOptions { MinValue = 0f, MaxValue = 10f, SeedValue = 3 }), 300).Cast<float>().ToList();

      Assert.Contains(-999.99m, decimals);
      Assert.Contains(999.99m, decimals);
      Assert.All(decimals, v => Assert.InRange(v, -999.99m, 999.99m));
      Assert.All(decimals, v => Assert.Equal(v, Math.Round(v, 2)));
      Assert.All(doubles, v => Assert.InRange(v, -1.5, 2.5));
      Assert.All(doubles, v => Assert.Equal(v, Math.Round(v, 1)));
      Assert.All(floats, v => Assert.InRange(v, 0f, 10f));
    }

    [Fact]
    public void DatesAndTimesStayWithinTheRange()
    {
      var dateOptions = new DateGeneratorOptions(null, null) { MinDate = new DateTime(2020, 1, 1, 12, 0, 0), MaxDate = new DateTime(2020, 2, 1), SeedValue = 4 };
      List<DateTime> dates = Generate(new MySqlDateGenerator(dateOptions), 200).Cast<DateTime>().ToList();
      var timeOptions = new MySqlTimeGeneratorOptions { MinTime = new TimeSpan(8, 0, 0), MaxTime = new TimeSpan(17, 30, 0), SeedValue = 4 };
      List<TimeSpan> times = Generate(new MySqlTimeGenerator(timeOptions), 200).Cast<TimeSpan>().ToList();

      Assert.All(dates, d => Assert.Equal(TimeSpan.Zero, d.TimeOfDay));
      Assert.All(dates, d => Assert.InRange(d, new DateTime(2020, 1, 2), new DateTime(2020, 2, 1)));
      Assert.All(times, t => Assert.InRange(t, new TimeSpan(8, 0, 0), new TimeSpan(17, 30, 0)));
      Assert.Contains(new TimeSpan(17, 30, 0), times);
    }

    [Fact]
    public void EnumAndSetValuesComeFromTheColumnList()
    {
      var items = new List<string> { "red", "green", "blue" };
      List<object> enumValues = Generate(new MySqlSetGenerator(new MySqlEnumGeneratorOptions { Items = items, SeedValue = 5 }), 100);
      List<object> setValues = Generate(new MySqlSetGenerator(new MySqlEnumGeneratorOptions { Items = items, MultipleValues = true, SeedValue = 5 }), 100);

      Assert.Equal(items.OrderBy(i => i), enumValues.Cast<string>().Distinct().OrderBy(i => i));
      Assert.All(setValues.Cast<string>(), v => Assert.Subset(new HashSet<string>(items), new HashSet<string>(v.Split(','))));
      Assert.Contains(setValues.Cast<string>(), v => v.Contains(","));
    }

    [Fact]
    public void UniqueIdentifiersAreDistinctGuidStrings()
    {
      List<string> values = Generate(new MySqlStringUniqueidentifierGenerator(new UniqueidentifierGeneratorOptions { SeedValue = 6 }), 100).Cast<string>().ToList();

      Assert.All(values, v => Assert.Matches("^[0-9A-F]{8}-[0-9A-F]{4}-4[0-9A-F]{3}-[89AB][0-9A-F]{3}-[0-9A-F]{12}$", v));
      Assert.Equal(100, values.Distinct().Count());
    }

    [Fact]
    public void StringsKeepTheirLengthsAndEmptyStringProportion()
    {
      var varcharOptions = new MySqlVarcharGeneratorOptions { MinLength = 3, MaxLength = 8, AllowEmptyStrings = true, EmptyStringProportion = 20, SeedValue = 7 };
      List<string> strings = Generate(new MySqlVarcharGenerator(varcharOptions), 1000).Cast<string>().ToList();
      List<string> lorem = Generate(new MySqlLoremIpsumGenerator(new MySqlLoremIpsumGeneratorOptions { MinLength = 20, MaxLength = 60, SeedValue = 7 }), 100).Cast<string>().ToList();
      var shuffledOptions = new MySqlShuffledTextGeneratorOptions { Text = "alpha beta gamma delta", MinLength = 10, MaxLength = 30, SeedValue = 7 };
      List<string> shuffled = Generate(new MySqlShuffledTextGenerator(shuffledOptions), 100).Cast<string>().ToList();

      Assert.InRange(strings.Count(s => s.Length == 0), 120, 280);
      Assert.All(strings.Where(s => s.Length > 0), s => Assert.Matches("^[A-Za-z0-9]{3,8}$", s));
      Assert.All(lorem, s => Assert.InRange(s.Length, 20, 60));
      Assert.All(lorem, s => Assert.Matches("^[A-Z][a-z]+(\\.? [A-Za-z]+)*\\.?$", s));
      Assert.All(shuffled, s => Assert.InRange(s.Length, 10, 30));
      Assert.All(shuffled, s => Assert.All(s.TrimEnd('.').Split(' '), w => Assert.Contains(w, "alpha beta gamma delta")));
    }

    [Fact]
    public void TheSameSeedGivesTheSameValuesAgain()
    {
      Func<int, List<object>> run = seed => new[]
      {
        Generate(new MySqlSmallIntegerGenerator(new SmallIntegerGeneratorOptions { SeedValue = seed }), 20),
        Generate(new MySqlDecimalGenerator(new DecimalGeneratorOptions { MinValue = 0, MaxValue = 100, Scale = 2, SeedValue = seed }), 20),
        Generate(new MySqlVarcharGenerator(new MySqlVarcharGeneratorOptions { SeedValue = seed }), 20),
        Generate(new MySqlLoremIpsumGenerator(new MySqlLoremIpsumGeneratorOptions { SeedValue = seed }), 20),
        Generate(new MySqlStringUniqueidentifierGenerator(new UniqueidentifierGeneratorOptions { SeedValue = seed }), 20),
        Generate(new MySqlTimeGenerator(new MySqlTimeGeneratorOptions { SeedValue = seed }), 20)
      }.SelectMany(v => v).ToList();

      Assert.Equal(run(9), run(9));
      Assert.NotEqual(run(9), run(10));
    }
  }
}

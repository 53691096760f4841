using System;
using System.Linq;
using Devart.SytaTor.DataGeneration.Generators.MySql;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Xunit;

namespace Tests.DataGeneration
{
  public class DateTimeGeneratorTests
  {
    [Fact]
    public void DateTimeValuesStayWithinTheRangeAndStartWithTheBoundariesRoundedToMinutes()
    {
      var min = new DateTime(2020, 3, 1, 8, 0, 0);
      var max = new DateTime(2020, 3, 10, 18, 30, 45);
      var options = new MySqlDateTimeGeneratorOptions { MinDate = min, MaxDate = max, SeedValue = 11, RowsCountToGenerate = 300 };
      var generator = new MySqlDateTimeGenerator(options);

      var values = Enumerable.Range(0, 300).Select(i => (DateTime)generator.Generate(null)).ToList();

      Assert.All(values, v => Assert.InRange(v, min, max));
      Assert.Contains(min, values);
      Assert.Contains(new DateTime(2020, 3, 10, 18, 30, 0), values);
      Assert.True(values.Select(v => v.Date).Distinct().Count() > 5);
    }

    [Fact]
    public void TimestampValuesStayWithinTheRange()
    {
      var min = new DateTime(2001, 1, 1);
      var max = new DateTime(2001, 12, 31);
      var options = new MySqlTimestampGeneratorOptions { MinDate = min, MaxDate = max, SeedValue = 1 };
      var generator = new MySqlTimestampGenerator(options);

      var values = Enumerable.Range(0, 200).Select(i => (DateTime)generator.Generate(null)).ToList();

      Assert.All(values, v => Assert.InRange(v, min, max));
    }
  }
}

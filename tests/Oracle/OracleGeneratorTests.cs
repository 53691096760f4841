using System;
using System.Collections.Generic;
using System.Linq;
using Devart.Shell;
using Devart.SytaTor.DataGeneration;
using Devart.SytaTor.DataGeneration.Enums;
using Devart.SytaTor.DataGeneration.Generators;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Oracle;
using Devart.SytaTor.DataGeneration.Generators.Oracle;
using Devart.SytaTor.DataGeneration.Oracle.Options;
using Devart.SytaTor.DataGeneration.Oracle.ViewModels;
using Devart.SytaTor.DataGeneration.Oracle.Views;
using Devart.SytaTor.DataGeneration.Validate;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.DbObjects.Oracle;
using Xunit;
using yrJN;

namespace Tests.Oracle
{
  public class OracleGeneratorTests
  {
    private class TimestampOptions : OracleTimestampGeneratorOptions
    {
      public TimestampOptions(DgColumn column) : base(column, new DgSettings())
      {
      }

      public List<ValidationSummary> Validate()
      {
        return GetValidateSummaries();
      }
    }

    private class IntervalOptions : DSIntervalGeneratorOptions
    {
      public IntervalOptions(DgColumn column) : base(null, column)
      {
        Assign(column, new DgSettings());
      }

      public List<ValidationSummary> Validate()
      {
        return GetValidateSummaries();
      }
    }

    private readonly IDgRegistrator registrator;
    private readonly DgTable table = new DgTable("T", "\"S\".\"T\"");

    public OracleGeneratorTests()
    {
      IocContainer root = new IocContainer();
      root.SetDefaultNativeContainer();
      IIocContainerBuilder oracle = root.CreateContainer(Devart.SytaTor.Constants.OracleProviderId);
      oracle.RegisterSingletone(typeof(OracleDgColumnTypeHelper), typeof(IDgColumnTypeHelper));
      oracle.RegisterSingletone(typeof(DgOracleRegistrator), typeof(IDgRegistrator));
      registrator = root[Devart.SytaTor.Constants.OracleProviderId].Resolve<IDgRegistrator>();
    }

    private DgColumn Column(string typeName, int? scale = null, int? precision = null)
    {
      var column = new DbColumn { Name = typeName.Replace(' ', '_'), DataType = new OracleColumnType(typeName) { Scale = scale, Precision = precision } };
      return new DgColumn(table, column, true, false, false, false, null);
    }

    private List<object> Generate(DgColumn column, int count, Action<IGeneratorOptions> setUp = null)
    {
      GeneratorInfo info = registrator.GetGeneratorInfo(column);
      IGeneratorOptions options = registrator.CreateOptions(info, column, new DgSettings());
      setUp?.Invoke(options);
      var generator = (DataGenerator<object>)registrator.CreateGenerator(info, options);
      return Enumerable.Range(0, count).Select(i => generator.Generate(null)).ToList();
    }

    [Fact]
    public void EachOracleDateTypeGetsItsOwnGeneratorAndUnsupportedTypesNone()
    {
      Assert.Equal("OracleDateGenerator", registrator.GetGeneratorInfo(Column("DATE")).GeneratorType.Name);
      Assert.Equal("OracleTimestampGenerator", registrator.GetGeneratorInfo(Column("TIMESTAMP", 6)).GeneratorType.Name);
      Assert.Equal("OracleTimestampTZGenerator", registrator.GetGeneratorInfo(Column("TIMESTAMP WITH TIME ZONE", 6)).GeneratorType.Name);
      Assert.Equal("OracleTimestampLTZGenerator", registrator.GetGeneratorInfo(Column("TIMESTAMP WITH LOCAL TIME ZONE", 6)).GeneratorType.Name);
      Assert.Equal("OracleDSIntervalGenerator", registrator.GetGeneratorInfo(Column("INTERVAL DAY TO SECOND", 3, 2)).GeneratorType.Name);
      Assert.Equal("OracleYMIntervalGenerator", registrator.GetGeneratorInfo(Column("INTERVAL YEAR TO MONTH", 0, 2)).GeneratorType.Name);
      Assert.Null(registrator.GetGeneratorInfo(Column("ROWID")));
      Assert.Null(registrator.GetGeneratorInfo(Column("SDO_GEOMETRY")));
      Assert.Null(registrator.GetGeneratorInfo(Column("ANYDATA")));
    }

    [Fact]
    public void DatesAndTimestampsStayWithinTheirOptionsAndTimeZones()
    {
      var min = new DateTime(2020, 1, 1);
      var max = new DateTime(2020, 1, 31);
      List<object> dates = Generate(Column("DATE"), 200, o => { var d = (OracleDateGeneratorOptions)o; d.MinDate = min; d.MaxDate = max; d.MinTime = new TimeSpan(8, 0, 0); d.MaxTime = new TimeSpan(17, 0, 0); });
      Assert.All(dates.Cast<DateTime>(), d => { Assert.InRange(d, min, max.AddDays(1)); Assert.InRange(d.TimeOfDay, new TimeSpan(8, 0, 0), new TimeSpan(17, 0, 0)); Assert.Equal(0, d.Millisecond); });
      Assert.True(dates.Distinct().Count() > 100);

      List<object> zoned = Generate(Column("TIMESTAMP WITH TIME ZONE", 3), 200, o => { var t = (OracleTimestampTZGeneratorOptions)o; t.MinDate = min; t.MaxDate = max; t.MinTimeZone = -2; t.MaxTimeZone = 4; });
      Assert.All(zoned.Cast<DateTimeOffset>(), d => { Assert.InRange(d.Offset, TimeSpan.FromHours(-2), TimeSpan.FromHours(4)); Assert.InRange(d.DateTime, min, max.AddDays(1)); });
      Assert.True(zoned.Cast<DateTimeOffset>().Select(d => d.Offset).Distinct().Count() > 3);
      Assert.True(zoned.Cast<DateTimeOffset>().Select(d => d.Millisecond).Distinct().Count() > 10);
    }

    [Fact]
    public void DayToSecondIntervalsStayWithinTheirOptionsAndAreUniqueWhenAsked()
    {
      Action<IGeneratorOptions> setUp = o =>
      {
        var d = (DSIntervalGeneratorOptions)o;
        d.IsRandomizeDay = true;
        d.MinDay = 1;
        d.MaxDay = 20;
        d.MinTime = new TimeSpan(1, 0, 0);
        d.MaxTime = new TimeSpan(2, 0, 0);
      };
      List<object> values = Generate(Column("INTERVAL DAY TO SECOND", 3, 2), 300, setUp);
      Assert.All(values.Cast<TimeSpan>(), v => { Assert.InRange(v.Days, 1, 20); Assert.InRange(v, new TimeSpan(1, 1, 0, 0), new TimeSpan(20, 2, 0, 0)); });
      Assert.True(values.Distinct().Count() > 250);

      List<object> unique = Generate(Column("INTERVAL DAY TO SECOND", 0, 2), 20, o => { setUp(o); ((DSIntervalGeneratorOptions)o).Unique = true; ((DSIntervalGeneratorOptions)o).IsRandomizeTime = false; ((DSIntervalGeneratorOptions)o).IsRandomizeFraction = false; });
      Assert.Equal(20, unique.Distinct().Count());
    }

    [Fact]
    public void YearToMonthIntervalsStayWithinTheirOptionsAndOpenInTheirViews()
    {
      DgColumn column = Column("INTERVAL YEAR TO MONTH", 0, 2);
      GeneratorInfo info = registrator.GetGeneratorInfo(column);
      var options = (YMIntervalGeneratorOptions)registrator.CreateOptions(info, column, new DgSettings());
      Assert.Equal(new[] { -99, 99 }, new[] { options.MinAllowedYear, options.MaxAllowedYear });
      options.MinYear = 1;
      options.MaxYear = 3;
      options.MinMonth = 0;
      options.MaxMonth = 6;
      var generator = (DataGenerator<YMInterval>)registrator.CreateGenerator(info, options);
      List<YMInterval> values = Enumerable.Range(0, 200).Select(i => (YMInterval)generator.Generate(null)).ToList();
      Assert.All(values, v => Assert.InRange(v.Year * 12 + v.Month, 12, 42));
      Assert.True(values.Select(v => v.Year * 12 + v.Month).Distinct().Count() > 20);

      var viewModel = new YMIntervalDistributionViewModel(options);
      var view = new YMIntervalGeneratorView { ViewModel = viewModel };
      view.OnReady();
      var distributionView = (IntervalDistributionView)viewModel.GetValueDistributionView();
      distributionView.OnReady(viewModel);
      viewModel.SequentialDistributionMode = true;
      Assert.Equal(ValueDistributionMode.Sequential, options.ValueDistributionMode);
      view.Dispose();
      distributionView.Dispose();
    }

    [Fact]
    public void SequentialTimestampsStepByTheIncrementAndStartOverPastTheMaximum()
    {
      List<object> values = Generate(Column("TIMESTAMP", 0), 5, o =>
      {
        var t = (OracleTimestampGeneratorOptions)o;
        t.ValueDistributionMode = ValueDistributionMode.Sequential;
        t.MinDate = t.MaxDate = new DateTime(2020, 1, 1);
        t.MinTime = new TimeSpan(10, 0, 0);
        t.MaxTime = new TimeSpan(13, 0, 0);
        t.Increment = TimeSpan.FromHours(1);
      });
      Assert.Equal(new[] { 10, 11, 12, 13, 10 }, values.Cast<DateTime>().Select(d => d.Hour));

      List<object> dates = Generate(Column("DATE"), 3, o =>
      {
        var d = (OracleDateGeneratorOptions)o;
        d.ValueDistributionMode = ValueDistributionMode.Sequential;
        d.MinDate = new DateTime(2020, 1, 1);
        d.Increment = TimeSpan.FromDays(2);
      });
      Assert.Equal(new[] { 1, 3, 5 }, dates.Cast<DateTime>().Select(d => d.Day));
    }

    [Fact]
    public void NumberPrecisionAndScaleGiveTheRangesFormatsAndRoundedValues()
    {
      decimal min;
      decimal max;
      OracleNumericHelper.GetRange(new DgColumnType { Name = "NUMBER", Precision = 5, Scale = 2 }, out min, out max);
      Assert.Equal(new[] { -999m, 999m }, new[] { min, max });
      Assert.Equal("###,##0.0#", OracleNumericHelper.GetFormatString(new DgColumnType { Name = "NUMBER", Precision = 8, Scale = 2 }));
      var hundreds = new DgColumnType { Name = "NUMBER", Precision = 3, Scale = -2 };
      Assert.Equal(12300m, OracleNumericHelper.TransformValue(12345m, hundreds));
      Assert.True(OracleNumericHelper.CanGenerateFor(new DgColumnType { Name = "NUMBER", Precision = 10, Scale = 2 }));
      Assert.False(OracleNumericHelper.CanGenerateFor(new DgColumnType { Name = "NUMBER", Precision = 2, Scale = 30 }));
      Assert.False(OracleNumericHelper.CanGenerateFor(new DgColumnType { Name = "NUMBER", Precision = 2, Scale = -30 }));
    }

    [Fact]
    public void NumberOptionsAreEditedInTheNumericViewAndKeptWithinTheColumnsRange()
    {
      DgColumn column = Column("NUMBER", 2, 5);
      GeneratorInfo info = registrator.GetGeneratorInfo(column);
      var options = (OracleDecimalGeneratorOptions)registrator.CreateOptions(info, column, new DgSettings());
      DgOptionViewAttribute attribute = (DgOptionViewAttribute)Attribute.GetCustomAttribute(info.GeneratorType, typeof(DgOptionViewAttribute));
      using (var view = (OracleNumericGeneratorView)Activator.CreateInstance(attribute.ViewType))
      {
        view.ViewModel = (Devart.SytaTor.DataGeneration.Views.GeneratorOptionsViewModel)Activator.CreateInstance(attribute.ViewModelType, options);
        view.OnReady();
        ((DevExpress.XtraEditors.SpinEdit)view.Controls.Find("seMaxValue", true).Single()).Value = 10m;
      }
      Assert.Equal(10m, options.MaxValue);
      options.MinValue = -1000m;
      Assert.StartsWith("The minimum value cannot be less than", Assert.Single(options.GetValidationSummaries()).ToString());
    }

    [Fact]
    public void OptionsOutsideTheirAllowedRangeAreReported()
    {
      var timestamp = new TimestampOptions(Column("TIMESTAMP", 3)) { DateTimeRange = DateTimeRangeType.Custom };
      Assert.Null(timestamp.Validate());
      timestamp.MinDate = new DateTime(2030, 1, 1);
      Assert.Equal("The minimum value must be less than or equal to the maximum value.", Assert.Single(timestamp.Validate()).ToString());
      timestamp.MinDate = new DateTime(2020, 1, 1);
      timestamp.MinFraction = timestamp.MaxFraction = 1000;
      timestamp.MinDate = timestamp.MaxDate;
      Assert.Contains(timestamp.Validate(), s => s.ToString().StartsWith("The maximum value cannot be more than"));

      var interval = new IntervalOptions(Column("INTERVAL DAY TO SECOND", 2, 2));
      Assert.Empty(interval.Validate());
      interval.MaxFraction = 120;
      Assert.Equal("The maximum fraction cannot be more than 99.", Assert.Single(interval.Validate()).ToString());
      interval.MaxFraction = 10;
      interval.IsRandomizeDay = true;
      interval.MinDay = 5;
      interval.MaxDay = 2;
      Assert.Equal("The minimum value must be less than or equal to the maximum value.", Assert.Single(interval.Validate()).ToString());
      interval.MinValue = new TimeSpan(-1, -2, -3, -4, -50);
      Assert.Equal(new TimeSpan(-1, -2, -3, -4, -50), interval.MinValue);
      Assert.Empty(interval.Validate());
    }
  }
}

using System;
using System.Globalization;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.Generators.Defaults
{
  [DgOptionsType(typeof(WeightedListGeneratorRangeValuesOptions))]
  public class WeightedListGeneratorRangeValues : WeightedListGeneratorBase<object>
  {
    public WeightedListGeneratorRangeValues(IGeneratorOptions options)
      : base(options)
    {
    }

    protected override object GenerateNextRandom(IDgContext context)
    {
      object value = NextWeightedValue(Values);
      var range = value as WeightedListRangeItem;
      return range != null ? NextInRange(range.From, range.To) : value;
    }

    private object NextInRange(object from, object to)
    {
      if (from is DateTime)
        return ((DateTime)from).AddSeconds(Random.Next(0L, (long)((DateTime)to - (DateTime)from).TotalSeconds));
      if (from is TimeSpan)
        return TimeSpan.FromSeconds(Random.Next((long)((TimeSpan)from).TotalSeconds, (long)((TimeSpan)to).TotalSeconds));
      if (from is float || from is double)
      {
        double value = Random.Next(Convert.ToDouble(from, CultureInfo.InvariantCulture), Convert.ToDouble(to, CultureInfo.InvariantCulture));
        return Convert.ChangeType(Math.Round(value, 2), from.GetType(), CultureInfo.InvariantCulture);
      }
      if (from is decimal)
      {
        decimal low = (decimal)from;
        decimal high = (decimal)to;
        int scale = Options is GeneratorOptions && ((GeneratorOptions)Options).ColumnType != null ? ((GeneratorOptions)Options).ColumnType.Scale ?? 0 : 2;
        return Math.Round(low + (high - low) * (decimal)Random.Next(0.0, 1.0), scale);
      }
      long integral = Random.Next(Convert.ToInt64(from, CultureInfo.InvariantCulture), Convert.ToInt64(to, CultureInfo.InvariantCulture));
      return Convert.ChangeType(integral, from.GetType(), CultureInfo.InvariantCulture);
    }
  }
}

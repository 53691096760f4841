using System;
using System.Collections.Generic;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.Generators
{
  [DgOptionsType(typeof(DecimalGeneratorOptions))]
  public class DecimalGenerator : DataGenerator<decimal>
  {
    private readonly decimal minValue;
    private readonly decimal maxValue;
    private readonly int scale;

    public DecimalGenerator(IGeneratorOptions options)
      : base(options)
    {
      var decimalOptions = (DecimalGeneratorOptions)options;
      scale = Math.Max(0, Math.Min(decimalOptions.Scale, 28));
      minValue = Math.Max(decimalOptions.MinValue, decimalOptions.MinAllowedValue);
      maxValue = Math.Min(decimalOptions.MaxValue, decimalOptions.MaxAllowedValue);
    }

    protected override decimal GenerateNextRandom(IDgContext context)
    {
      decimal value = minValue + (maxValue - minValue) * (decimal)Random.Next(0d, 1d);
      return Fit(value);
    }

    protected override List<decimal> GenerateObligatoryBoundaryValues()
    {
      var values = new List<decimal> { Fit(minValue) };
      if (Fit(maxValue) != Fit(minValue))
        values.Add(Fit(maxValue));

      return values;
    }

    protected override List<decimal> GenerateSupplementalBoundaryValues()
    {
      var values = new List<decimal>();
      if (minValue < 0 && maxValue > 0)
        values.Add(0m);

      return values;
    }

    private decimal Fit(decimal value)
    {
      decimal rounded = Math.Round(value, scale, MidpointRounding.AwayFromZero);
      if (rounded > maxValue || rounded < minValue)
        rounded = decimal.Truncate(value * Pow10()) / Pow10();

      return rounded;
    }

    private decimal Pow10()
    {
      decimal result = 1m;
      for (int i = 0; i < scale; i++)
        result *= 10m;

      return result;
    }
  }
}

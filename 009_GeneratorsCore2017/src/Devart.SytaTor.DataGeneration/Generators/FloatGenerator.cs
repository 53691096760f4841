using System;
using System.Collections.Generic;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.Generators
{
  [DgOptionsType(typeof(FloatGeneratorOptions))]
  public class FloatGenerator : DataGenerator<double>
  {
    private readonly double minValue;
    private readonly double maxValue;
    private readonly int scale;

    public FloatGenerator(IGeneratorOptions options)
      : base(options)
    {
      var floatOptions = (FloatGeneratorOptions)options;
      minValue = Math.Max(floatOptions.MinValue, floatOptions.MinAllowedValue);
      maxValue = Math.Min(floatOptions.MaxValue, floatOptions.MaxAllowedValue);
      scale = Math.Max(0, Math.Min(floatOptions.Scale, 15));
    }

    protected override double GenerateNextRandom(IDgContext context)
    {
      return Fit(Random.Next(minValue, maxValue));
    }

    protected override List<double> GenerateObligatoryBoundaryValues()
    {
      var values = new List<double> { minValue };
      if (maxValue != minValue)
        values.Add(maxValue);

      return values;
    }

    protected override List<double> GenerateSupplementalBoundaryValues()
    {
      var values = new List<double>();
      if (minValue < 0 && maxValue > 0)
        values.Add(0d);

      return values;
    }

    private double Fit(double value)
    {
      double rounded = Math.Round(value, scale, MidpointRounding.AwayFromZero);
      return rounded < minValue || rounded > maxValue ? value : rounded;
    }
  }
}

using System;
using System.Collections.Generic;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.Generators
{
  [DgOptionsType(typeof(RealGeneratorOptions))]
  public class RealGenerator : DataGenerator<float>
  {
    private readonly float minValue;
    private readonly float maxValue;
    private readonly int scale;

    public RealGenerator(IGeneratorOptions options)
      : base(options)
    {
      var realOptions = (RealGeneratorOptions)options;
      minValue = Math.Max(realOptions.MinValue, realOptions.MinAllowedValue);
      maxValue = Math.Min(realOptions.MaxValue, realOptions.MaxAllowedValue);
      scale = Math.Max(0, Math.Min(realOptions.Scale, 7));
    }

    protected override float GenerateNextRandom(IDgContext context)
    {
      double value = Random.Next((double)minValue, maxValue);
      float rounded = (float)Math.Round(value, scale, MidpointRounding.AwayFromZero);
      return rounded < minValue || rounded > maxValue ? (float)value : rounded;
    }

    protected override List<float> GenerateObligatoryBoundaryValues()
    {
      var values = new List<float> { minValue };
      if (maxValue != minValue)
        values.Add(maxValue);

      return values;
    }

    protected override List<float> GenerateSupplementalBoundaryValues()
    {
      var values = new List<float>();
      if (minValue < 0 && maxValue > 0)
        values.Add(0f);

      return values;
    }
  }
}

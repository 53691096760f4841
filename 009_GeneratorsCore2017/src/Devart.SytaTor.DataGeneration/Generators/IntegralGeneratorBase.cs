using System;
using System.Collections.Generic;
using System.Globalization;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.Generators
{
  public abstract class IntegralGeneratorBase<T> : DataGenerator<T>
  {
    private readonly long minValue;
    private readonly long maxValue;

    protected IntegralGeneratorBase(IGeneratorOptions options)
      : base(options)
    {
      var integerOptions = (IntegerGeneratorOptions)options;
      minValue = integerOptions.MinValue;
      maxValue = integerOptions.MaxValue;
    }

    protected override T GenerateNextRandom(IDgContext context)
    {
      long value = Random.Next(minValue, maxValue);
      if (!IsUniqueMode)
        return ToValue(value);

      if ((ulong)GeneratedValuesCount > unchecked((ulong)(maxValue - minValue)))
        ThrowCollisionException();

      while (IsGenerated(ToValue(value)))
        value = value == maxValue ? minValue : value + 1;

      return ToValue(value);
    }

    protected override List<T> GenerateObligatoryBoundaryValues()
    {
      var values = new List<T> { ToValue(minValue) };
      if (maxValue != minValue)
        values.Add(ToValue(maxValue));

      return values;
    }

    protected override List<T> GenerateSupplementalBoundaryValues()
    {
      var values = new List<T>();
      if (unchecked((ulong)(maxValue - minValue)) > 2)
      {
        values.Add(ToValue(minValue + 1));
        values.Add(ToValue(maxValue - 1));
      }
      if (minValue < 0 && maxValue > 0)
        values.Add(ToValue(0));

      return values;
    }

    private static T ToValue(long value)
    {
      return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
    }
  }
}

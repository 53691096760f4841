using System;
using Devart.Shell;
using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.Options
{
  [Serializable]
  public class SmallIntegerGeneratorOptions : IntegerGeneratorOptions
  {
    private int defaultMinValue = short.MinValue;
    private int defaultMaxValue = short.MaxValue;
    private int minAllowedValue = short.MinValue;
    private int maxAllowedValue = short.MaxValue;

    public SmallIntegerGeneratorOptions()
      : this(null, null)
    {
    }

    public SmallIntegerGeneratorOptions(DgColumn column, DgSettings settings)
      : base(column, settings)
    {
    }

    public override int DefaultMinValue
    {
      get { return defaultMinValue; }
    }

    public override int DefaultMaxValue
    {
      get { return defaultMaxValue; }
    }

    public override int MinAllowedValue
    {
      get { return minAllowedValue; }
    }

    public override int MaxAllowedValue
    {
      get { return maxAllowedValue; }
    }

    public override void Assign(DgColumn column, DgSettings settings)
    {
      base.Assign(column, settings);
      if (IsDefaultMinValueZero(column))
      {
        minAllowedValue = 0;
        defaultMinValue = column.IsAutoIncrement ? 1 : 0;
      }
      if (Container != null && Container.Resolve<IDgColumnTypeHelper>().IsUnsigned(column.DataType))
        maxAllowedValue = defaultMaxValue = ushort.MaxValue;
      if (column.IsAutoIncrement)
        defaultMaxValue = Math.Min(short.MaxValue, defaultMaxValue);
    }
  }
}

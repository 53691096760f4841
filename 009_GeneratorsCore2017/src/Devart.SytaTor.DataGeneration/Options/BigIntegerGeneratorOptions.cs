using System;
using Devart.Shell;
using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.Options
{
  [Serializable]
  public class BigIntegerGeneratorOptions : IntegerGeneratorOptions
  {
    private int defaultMinValue = int.MinValue;
    private int defaultMaxValue = int.MaxValue;
    private int minAllowedValue = int.MinValue;
    private int maxAllowedValue = int.MaxValue;

    public BigIntegerGeneratorOptions()
      : this(null, null)
    {
    }

    public BigIntegerGeneratorOptions(DgColumn column, DgSettings settings)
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
        maxAllowedValue = defaultMaxValue = int.MaxValue;
      if (column.IsAutoIncrement)
        defaultMaxValue = Math.Min(9999999, defaultMaxValue);
    }
  }
}

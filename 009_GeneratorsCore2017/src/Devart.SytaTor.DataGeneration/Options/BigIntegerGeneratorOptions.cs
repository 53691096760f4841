using System;
using Devart.Shell;
using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.Options
{
  [Serializable]
  public class BigIntegerGeneratorOptions : IntegerGeneratorOptions
  {
    private long defaultMinValue = long.MinValue;
    private long defaultMaxValue = long.MaxValue;
    private long minAllowedValue = long.MinValue;
    private long maxAllowedValue = long.MaxValue;

    public BigIntegerGeneratorOptions()
      : this(null, null)
    {
    }

    public BigIntegerGeneratorOptions(DgColumn column, DgSettings settings)
      : base(column, settings)
    {
    }

    protected override long DefaultMinRangeValue
    {
      get { return defaultMinValue; }
    }

    protected override long DefaultMaxRangeValue
    {
      get { return defaultMaxValue; }
    }

    protected override long MinAllowedRangeValue
    {
      get { return minAllowedValue; }
    }

    protected override long MaxAllowedRangeValue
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
        maxAllowedValue = defaultMaxValue = long.MaxValue;
      if (column.IsAutoIncrement)
        defaultMaxValue = Math.Min(9999999L, defaultMaxValue);
    }
  }
}

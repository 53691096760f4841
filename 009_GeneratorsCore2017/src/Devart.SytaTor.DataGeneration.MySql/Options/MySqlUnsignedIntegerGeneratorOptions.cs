using System;
using Devart.Shell;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.MySql.Options
{
  [Serializable]
  public class MySqlUnsignedIntegerGeneratorOptions : IntegerGeneratorOptions
  {
    private int defaultMinValue = 0;
    private int defaultMaxValue = int.MaxValue;
    private int minAllowedValue = 0;
    private int maxAllowedValue = int.MaxValue;

    public MySqlUnsignedIntegerGeneratorOptions()
      : this(null, null)
    {
    }

    public MySqlUnsignedIntegerGeneratorOptions(DgColumn column, DgSettings settings)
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

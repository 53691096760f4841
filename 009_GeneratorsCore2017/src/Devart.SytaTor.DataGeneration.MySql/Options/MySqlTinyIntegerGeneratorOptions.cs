using System;
using Devart.Shell;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.MySql.Options
{
  [Serializable]
  public class MySqlTinyIntegerGeneratorOptions : IntegerGeneratorOptions
  {
    private int defaultMinValue = sbyte.MinValue;
    private int defaultMaxValue = sbyte.MaxValue;
    private int minAllowedValue = sbyte.MinValue;
    private int maxAllowedValue = sbyte.MaxValue;

    public MySqlTinyIntegerGeneratorOptions()
      : this(null, null)
    {
    }

    public MySqlTinyIntegerGeneratorOptions(DgColumn column, DgSettings settings)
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
        maxAllowedValue = defaultMaxValue = byte.MaxValue;
      if (column.IsAutoIncrement)
        defaultMaxValue = Math.Min(sbyte.MaxValue, defaultMaxValue);
    }
  }
}

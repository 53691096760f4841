using System;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.MySql.Options
{
  [Serializable]
  public class MySqlBitGeneratorOptions : IntegerGeneratorOptions
  {
    private int bitCount = 1;

    public MySqlBitGeneratorOptions()
      : this(null, null)
    {
    }

    public MySqlBitGeneratorOptions(DgColumn column, DgSettings settings)
      : base(column, settings)
    {
    }

    public override int DefaultMinValue
    {
      get { return 0; }
    }

    public override int DefaultMaxValue
    {
      get { return MaxAllowedValue; }
    }

    public override int MinAllowedValue
    {
      get { return 0; }
    }

    public override int MaxAllowedValue
    {
      get { return bitCount >= 31 ? int.MaxValue : (1 << bitCount) - 1; }
    }

    public override void Assign(DgColumn column, DgSettings settings)
    {
      base.Assign(column, settings);
      int length = column.DataType.Length > 0 ? column.DataType.Length : column.DataType.Precision ?? 1;
      bitCount = Math.Max(1, length);
    }
  }
}

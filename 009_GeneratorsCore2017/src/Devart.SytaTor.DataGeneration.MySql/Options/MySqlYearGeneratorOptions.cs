using System;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.MySql.Options
{
  [Serializable]
  public class MySqlYearGeneratorOptions : IntegerGeneratorOptions
  {
    public MySqlYearGeneratorOptions()
      : this(null, null)
    {
    }

    public MySqlYearGeneratorOptions(DgColumn column, DgSettings settings)
      : base(column, settings)
    {
    }

    public override int DefaultMinValue
    {
      get { return 1901; }
    }

    public override int DefaultMaxValue
    {
      get { return 2155; }
    }

    public override int MinAllowedValue
    {
      get { return 1901; }
    }

    public override int MaxAllowedValue
    {
      get { return 2155; }
    }
  }
}

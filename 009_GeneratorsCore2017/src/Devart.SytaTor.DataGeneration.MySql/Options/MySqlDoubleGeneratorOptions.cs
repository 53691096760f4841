using System;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.MySql.Options
{
  [Serializable]
  public class MySqlDoubleGeneratorOptions : FloatGeneratorOptions
  {
    public MySqlDoubleGeneratorOptions()
      : this(null, null)
    {
    }

    public MySqlDoubleGeneratorOptions(DgColumn column, DgSettings settings)
      : base(column, settings)
    {
    }
  }
}

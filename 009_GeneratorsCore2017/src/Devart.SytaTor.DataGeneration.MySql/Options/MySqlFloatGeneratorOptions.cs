using System;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.MySql.Options
{
  [Serializable]
  public class MySqlFloatGeneratorOptions : RealGeneratorOptions
  {
    public MySqlFloatGeneratorOptions()
      : this(null, null)
    {
    }

    public MySqlFloatGeneratorOptions(DgColumn column, DgSettings settings)
      : base(column, settings)
    {
    }
  }
}

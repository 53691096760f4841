using System;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.MySql.Options
{
  [Serializable]
  public class MySqlTimeGeneratorOptions : TimeGeneratorOptions
  {
    public MySqlTimeGeneratorOptions()
      : this(null, null)
    {
    }

    public MySqlTimeGeneratorOptions(DgColumn column, DgSettings settings)
      : base(column, settings)
    {
    }

    public override TimeSpan MinAllowedTime
    {
      get { return -new TimeSpan(838, 59, 59); }
    }

    public override TimeSpan MaxAllowedTime
    {
      get { return new TimeSpan(838, 59, 59); }
    }
  }
}

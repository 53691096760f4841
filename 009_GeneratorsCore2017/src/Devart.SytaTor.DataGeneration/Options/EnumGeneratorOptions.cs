using System;
using System.Collections.Generic;
using Devart.SytaTor.DataGeneration.Enums;
using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.Options
{
  [Serializable]
  public class EnumGeneratorOptions : GeneratorOptions, INullableOptions, IValueDistributionOptions
  {
    public EnumGeneratorOptions()
      : this(null, null)
    {
    }

    public EnumGeneratorOptions(DgColumn column, DgSettings settings)
      : base(column, settings)
    {
    }

    public bool AllowNulls { get; set; }

    public int NullProportion { get; set; }

    public ValueDistributionMode ValueDistributionMode { get; set; }

    public int SeedValue { get; set; }

    public List<string> Items { get; set; } = new List<string>();

    public bool MultipleValues { get; set; }
  }
}

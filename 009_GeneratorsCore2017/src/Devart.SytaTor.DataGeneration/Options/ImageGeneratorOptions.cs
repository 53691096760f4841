using System;
using Devart.SytaTor.DataGeneration.Enums;
using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.Options
{
  [Serializable]
  public class ImageGeneratorOptions : GeneratorOptions, INullableOptions, IValueDistributionOptions
  {
    public ImageGeneratorOptions()
      : this(null, null)
    {
    }

    public ImageGeneratorOptions(DgColumn column, DgSettings settings)
      : base(column, settings)
    {
      MinWidth = 16;
      MaxWidth = 128;
      MinHeight = 16;
      MaxHeight = 128;
    }

    public bool AllowNulls { get; set; }

    public int NullProportion { get; set; }

    public ValueDistributionMode ValueDistributionMode { get; set; }

    public int SeedValue { get; set; }

    public int MinWidth { get; set; }

    public int MaxWidth { get; set; }

    public int MinHeight { get; set; }

    public int MaxHeight { get; set; }
  }
}

using System;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.Views
{
  public static class NumericDisplayText
  {
    public static string Create(decimal value, IGeneratorOptions options)
    {
      var decimalOptions = options as DecimalGeneratorOptions;
      int scale = decimalOptions != null ? Math.Max(decimalOptions.Scale, 0) : 0;
      return Math.Round(value, Math.Min(scale, 28), MidpointRounding.AwayFromZero).ToString("N" + Math.Min(scale, 28));
    }
  }
}

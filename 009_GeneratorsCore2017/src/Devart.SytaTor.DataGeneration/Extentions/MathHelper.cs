using System;

namespace Devart.SytaTor.DataGeneration.Extentions
{
  public static class MathHelper
  {
    public static decimal GetMaxDecimal(int precision, int scale = 0)
    {
      precision = Math.Min(precision, 28);
      scale = Math.Min(Math.Max(scale, 0), precision);
      decimal max = 0;
      for (int i = 0; i < precision; i++)
        max = max * 10 + 9;
      for (int i = 0; i < scale; i++)
        max /= 10;
      return max;
    }

    public static decimal GetMinDecimal(bool unsigned, int precision, int scale = 0)
    {
      return unsigned ? 0 : -GetMaxDecimal(precision, scale);
    }

    public static int GetPrecisionAfterFloatPoint(decimal value)
    {
      return (decimal.GetBits(value)[3] >> 16) & 0xFF;
    }

    public static int GetPrecisionAfterFloatPoint(TimeSpan value)
    {
      return GetFractionDigits(Math.Abs(value.Milliseconds));
    }

    public static int GetPrecisionAfterFloatPoint(DateTime value)
    {
      return GetFractionDigits(value.Millisecond);
    }

    private static int GetFractionDigits(int milliseconds)
    {
      return milliseconds == 0 ? 0 : milliseconds.ToString("000").TrimEnd('0').Length;
    }
  }
}

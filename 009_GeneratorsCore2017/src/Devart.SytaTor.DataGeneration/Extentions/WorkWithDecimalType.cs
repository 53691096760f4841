using System;

namespace Devart.SytaTor.DataGeneration.Extentions
{
  public static class WorkWithDecimalType
  {
    private const int MaxDecimalDigits = 28;

    public static void GetMinMaxValues(DgColumnType columnType, out decimal min, out decimal max)
    {
      int precision = columnType.Precision.GetValueOrDefault() > 0 ? Math.Min(columnType.Precision.Value, MaxDecimalDigits) : MaxDecimalDigits;
      int scale = Math.Max(columnType.Scale.GetValueOrDefault(), 0);
      max = MathHelper.GetMaxDecimal(precision, scale);
      min = -max;
    }

    public static decimal CorrectValueForType(decimal value, DgColumnType columnType)
    {
      decimal min;
      decimal max;
      GetMinMaxValues(columnType, out min, out max);
      value = Math.Round(value, Math.Min(Math.Max(columnType.Scale.GetValueOrDefault(), 0), MaxDecimalDigits));
      return value < min ? min : value > max ? max : value;
    }
  }
}

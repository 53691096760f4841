namespace Devart.SytaTor.DataGeneration
{
  public static class PrecisionScaleHelper
  {
    private const int MaxPrecision = 38;

    public static void GetPrecisionScale(DgColumnType columnType, out int precision, out int scale)
    {
      precision = columnType.Precision.GetValueOrDefault() > 0 ? columnType.Precision.Value : MaxPrecision;
      scale = columnType.Scale.GetValueOrDefault();
      if (scale < 0)
      {
        precision -= scale;
        scale = 0;
      }
      else if (scale > precision)
        precision = scale;
    }
  }
}

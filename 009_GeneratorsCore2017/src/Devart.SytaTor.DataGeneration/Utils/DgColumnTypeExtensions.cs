namespace Devart.SytaTor.DataGeneration.Utils
{
  public static class DgColumnTypeExtensions
  {
    public static void GetPrecisionScale(this DgColumnType columnType, out int precision, out int scale)
    {
      PrecisionScaleHelper.GetPrecisionScale(columnType, out precision, out scale);
    }
  }
}

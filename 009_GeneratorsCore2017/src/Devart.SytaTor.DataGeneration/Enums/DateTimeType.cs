namespace Devart.SytaTor.DataGeneration.Enums
{
  public enum DateTimeType
  {
    Day,
    Time,
    Fraction
  }
}

namespace Devart.SytaTor.DataGeneration.Enums
{
  public enum DateTimeRangeType
  {
    EntireRange,
    Constant,
    Custom,
    Column,
    FromColumn,
    FromUtc
  }
}

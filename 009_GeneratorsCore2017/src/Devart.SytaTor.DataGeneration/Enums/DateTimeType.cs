using System;

namespace Devart.SytaTor.DataGeneration.Enums
{
  [Flags]
  public enum DateTimeType
  {
    None = 0,
    Day = 1,
    Time = 2,
    Fraction = 4
  }
}

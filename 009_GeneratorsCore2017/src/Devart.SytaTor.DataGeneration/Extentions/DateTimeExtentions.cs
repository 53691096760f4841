using System;

namespace Devart.SytaTor.DataGeneration.Extentions
{
  public static class DateTimeExtentions
  {
    public static DateTime SetSeconds(this DateTime value, int seconds)
    {
      return value.AddSeconds(seconds - value.Second);
    }

    public static DateTime SetMilliseconds(this DateTime value, int milliseconds)
    {
      return value.AddTicks((milliseconds - value.Millisecond) * TimeSpan.TicksPerMillisecond - value.Ticks % TimeSpan.TicksPerMillisecond);
    }
  }
}

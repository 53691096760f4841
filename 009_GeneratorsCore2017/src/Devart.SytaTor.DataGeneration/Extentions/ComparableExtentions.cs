using System;
using System.Collections;

namespace Devart.SytaTor.DataGeneration.Extentions
{
  public static class ComparableExtentions
  {
    public static bool IsBetween(this object value, object minValue, object maxValue)
    {
      return Comparer.Default.Compare(value, minValue) >= 0 && Comparer.Default.Compare(value, maxValue) <= 0;
    }

    public static DateTimeOffset? TryCreateDateTimeOffset(this DateTime value, int timeZoneHours)
    {
      try
      {
        return new DateTimeOffset(DateTime.SpecifyKind(value, DateTimeKind.Unspecified), new TimeSpan(timeZoneHours, 0, 0));
      }
      catch (ArgumentOutOfRangeException)
      {
        return null;
      }
    }

    public static TimeSpan SetMilliseconds(this TimeSpan value, int milliseconds)
    {
      return new TimeSpan(value.Ticks - value.Ticks % TimeSpan.TicksPerSecond + milliseconds * TimeSpan.TicksPerMillisecond);
    }

    public static DateTimeOffset SetMilliseconds(this DateTimeOffset value, int milliseconds)
    {
      return new DateTimeOffset(value.DateTime.SetMilliseconds(milliseconds), value.Offset);
    }
  }
}

using System;
using System.Collections.Generic;
using System.Linq;

namespace Devart.SytaTor.DataGeneration.Generators
{
  public static class DateTimeRandomHelper
  {
    public static List<DateTime> GenerateBoundaryDateTimeCombinations(int minYear, int minMonth, int minDay, int minHour, int minMinute, int minSecond, int minMillisecond,
      int maxYear, int maxMonth, int maxDay, int maxHour, int maxMinute, int maxSecond, int maxMillisecond, bool isRandomizeTime)
    {
      var min = new DateTime(minYear, minMonth, minDay, minHour, minMinute, minSecond, minMillisecond);
      var max = new DateTime(maxYear, maxMonth, maxDay, maxHour, maxMinute, maxSecond, maxMillisecond);
      var values = new List<DateTime> { min, max };
      if (isRandomizeTime)
      {
        values.Add(min.Date.Add(max.TimeOfDay));
        values.Add(max.Date.Add(min.TimeOfDay));
      }
      return values.Where(v => v >= min && v <= max).Distinct().ToList();
    }

    public static List<DateTime> GenerateNearBoundaryDateTimeCombinations(int minYear, int minMonth, int minDay, int minHour, int minMinute, int minSecond, int minMillisecond,
      int maxYear, int maxMonth, int maxDay, int maxHour, int maxMinute, int maxSecond, int maxMillisecond, bool isRandomizeTime)
    {
      var min = new DateTime(minYear, minMonth, minDay, minHour, minMinute, minSecond, minMillisecond);
      var max = new DateTime(maxYear, maxMonth, maxDay, maxHour, maxMinute, maxSecond, maxMillisecond);
      TimeSpan step = isRandomizeTime ? TimeSpan.FromMinutes(1) : TimeSpan.FromDays(1);
      var values = new List<DateTime>();
      if (max - min > step + step)
      {
        values.Add(min.Add(step));
        values.Add(max.Subtract(step));
      }
      return values;
    }
  }
}

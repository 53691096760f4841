// Stand-in for Devart.Data.Oracle.OracleIntervalDS (dotConnect for Oracle): an Oracle INTERVAL DAY TO SECOND value.
using System;

namespace Devart.Data.Oracle
{
  public struct OracleIntervalDS : IComparable
  {
    public OracleIntervalDS(TimeSpan value)
    {
      Value = value;
    }

    public TimeSpan Value { get; }

    public int Days => Value.Days;

    public int Hours => Value.Hours;

    public int Minutes => Value.Minutes;

    public int Seconds => Value.Seconds;

    public static implicit operator TimeSpan(OracleIntervalDS interval) => interval.Value;

    public int CompareTo(object obj) => Value.CompareTo(((OracleIntervalDS)obj).Value);

    public override string ToString()
    {
      TimeSpan abs = Value.Duration();
      return string.Format("{0}{1} {2:00}:{3:00}:{4:00}.{5:000000}", Value < TimeSpan.Zero ? "-" : "+", abs.Days, abs.Hours, abs.Minutes, abs.Seconds, abs.Ticks % TimeSpan.TicksPerSecond / 10);
    }
  }
}

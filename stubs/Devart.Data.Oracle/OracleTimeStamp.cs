// Stand-in for Devart.Data.Oracle.OracleTimeStamp (dotConnect for Oracle): an Oracle TIMESTAMP value with its optional time-zone offset.
using System;

namespace Devart.Data.Oracle
{
  public struct OracleTimeStamp : IComparable
  {
    public OracleTimeStamp(DateTime value)
      : this(value, TimeSpan.Zero)
    {
    }

    public OracleTimeStamp(DateTime value, TimeSpan timeZoneOffset)
    {
      Value = DateTime.SpecifyKind(value, DateTimeKind.Unspecified);
      TimeZoneOffset = timeZoneOffset;
    }

    public OracleTimeStamp(DateTimeOffset value)
      : this(value.DateTime, value.Offset)
    {
    }

    public DateTime Value { get; }

    public TimeSpan TimeZoneOffset { get; }

    public DateTimeOffset ToDateTimeOffset() => new DateTimeOffset(Value, TimeZoneOffset);

    public int CompareTo(object obj) => ToDateTimeOffset().CompareTo(((OracleTimeStamp)obj).ToDateTimeOffset());

    public override string ToString() => ToDateTimeOffset().ToString("dd.MM.yyyy HH:mm:ss.fffffff zzz");
  }
}

// Stand-in for Devart.Data.Oracle.OracleDate (dotConnect for Oracle): an Oracle DATE value, a date and time to the second.
using System;

namespace Devart.Data.Oracle
{
  public struct OracleDate : IComparable
  {
    public OracleDate(DateTime value)
    {
      Value = new DateTime(value.Year, value.Month, value.Day, value.Hour, value.Minute, value.Second);
    }

    public DateTime Value { get; }

    public OracleTimeStamp ToOracleTimeStamp() => new OracleTimeStamp(Value);

    public int CompareTo(object obj) => Value.CompareTo(((OracleDate)obj).Value);

    public override string ToString() => Value.ToString("dd.MM.yyyy HH:mm:ss");
  }
}

// Stand-in for Devart.Data.Oracle.OracleNumber (dotConnect for Oracle): an Oracle NUMBER value (up to 38 digits, held as a decimal here).
using System;
using System.Globalization;

namespace Devart.Data.Oracle
{
  public struct OracleNumber : IComparable
  {
    public OracleNumber(decimal value)
    {
      Value = value;
    }

    public OracleNumber(long value)
    {
      Value = value;
    }

    public decimal Value { get; }

    public static explicit operator long(OracleNumber number) => (long)number.Value;

    public static explicit operator decimal(OracleNumber number) => number.Value;

    public int CompareTo(object obj) => Value.CompareTo(((OracleNumber)obj).Value);

    public override string ToString() => Value.ToString(CultureInfo.InvariantCulture);
  }
}

// Stand-in for Devart.Data.Oracle.OracleIntervalYM (dotConnect for Oracle): an Oracle INTERVAL YEAR TO MONTH value, kept as a count of months.
using System;

namespace Devart.Data.Oracle
{
  public struct OracleIntervalYM : IComparable
  {
    public OracleIntervalYM(int years, int months)
    {
      TotalMonths = years * 12 + months;
    }

    public OracleIntervalYM(long totalMonths)
    {
      TotalMonths = (int)totalMonths;
    }

    public int TotalMonths { get; }

    public int Years => TotalMonths / 12;

    public int Months => TotalMonths % 12;

    public int CompareTo(object obj) => TotalMonths.CompareTo(((OracleIntervalYM)obj).TotalMonths);

    public override string ToString() => string.Format("{0}{1}-{2}", TotalMonths < 0 ? "-" : "+", Math.Abs(Years), Math.Abs(Months));
  }
}

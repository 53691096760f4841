using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Devart.Data.Oracle;
using Devart.SytaTor.Compare;

namespace Devart.SytaTor.Oracle
{
  public class OracleDmlGenerator : IDmlGenerator
  {
    private readonly OracleSchemaObjectNameConverter nameConverter = new OracleSchemaObjectNameConverter();

    public string GenerateDelete(DmlParameters parameters, DmlColumnInfo[] columns)
    {
      return "DELETE FROM " + parameters.TableName;
    }

    public string GenerateInsert(DmlParameters parameters, DmlColumnInfo[] columns, IList<object[]> rows)
    {
      StringBuilder builder = new StringBuilder();
      foreach (object[] row in rows)
      {
        if (builder.Length > 0)
          builder.Append(";\n");
        builder.Append("INSERT INTO ").Append(parameters.TableName).Append('(');
        builder.Append(string.Join(", ", columns.Select(c => nameConverter.QuoteName(c.Name))));
        builder.Append(") VALUES (").Append(string.Join(", ", row.Select(FormatValue))).Append(')');
      }
      return builder.ToString();
    }

    public string GenerateUseDatabase(string databaseName)
    {
      return "ALTER SESSION SET CURRENT_SCHEMA = " + nameConverter.QuoteName(databaseName);
    }

    public string GenerateForeignKeyChecks(bool enable)
    {
      return enable ? "SET CONSTRAINTS ALL IMMEDIATE" : "SET CONSTRAINTS ALL DEFERRED";
    }

    public string GenerateStartTransaction()
    {
      return "SET TRANSACTION READ WRITE";
    }

    public string GenerateCommit()
    {
      return "COMMIT";
    }

    private static string FormatValue(object value)
    {
      if (value == null || value is DBNull)
        return "NULL";
      if (value is OracleNumber)
        return ((OracleNumber)value).Value.ToString(CultureInfo.InvariantCulture);
      if (value is OracleDate)
        value = ((OracleDate)value).Value;
      if (value is OracleTimeStamp)
        value = ((OracleTimeStamp)value).ToDateTimeOffset();
      if (value is OracleIntervalDS)
        value = ((OracleIntervalDS)value).Value;
      if (value is bool)
        return (bool)value ? "1" : "0";
      if (value is DateTime)
        return "TIMESTAMP '" + ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss.fffffff", CultureInfo.InvariantCulture) + "'";
      if (value is DateTimeOffset)
        return "TO_TIMESTAMP_TZ('" + ((DateTimeOffset)value).ToString("yyyy-MM-dd HH:mm:ss.fffffff zzz", CultureInfo.InvariantCulture) + "', 'YYYY-MM-DD HH24:MI:SS.FF TZH:TZM')";
      if (value is TimeSpan)
      {
        TimeSpan time = ((TimeSpan)value).Duration();
        return string.Format(CultureInfo.InvariantCulture, "{0}INTERVAL '{1} {2:00}:{3:00}:{4:00}.{5:0000000}' DAY TO SECOND", (TimeSpan)value < TimeSpan.Zero ? "-" : "", time.Days, time.Hours, time.Minutes, time.Seconds, time.Ticks % TimeSpan.TicksPerSecond);
      }
      if (value is OracleIntervalYM)
      {
        OracleIntervalYM interval = (OracleIntervalYM)value;
        return string.Format(CultureInfo.InvariantCulture, "{0}INTERVAL '{1}-{2}' YEAR TO MONTH", interval.TotalMonths < 0 ? "-" : "", Math.Abs(interval.Years), Math.Abs(interval.Months));
      }
      if (value is byte[])
        return "HEXTORAW('" + BitConverter.ToString((byte[])value).Replace("-", "") + "')";
      IConvertible convertible = value as IConvertible;
      if (convertible != null && !(value is string) && !(value is char))
        return convertible.ToString(CultureInfo.InvariantCulture);
      return "'" + value.ToString().Replace("'", "''") + "'";
    }
  }
}

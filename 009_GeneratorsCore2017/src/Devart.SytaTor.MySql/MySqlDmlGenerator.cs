using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Devart.Data.MySql;
using Devart.SytaTor.Compare;

namespace Devart.SytaTor.MySql
{
  public class MySqlDmlGenerator : IDmlGenerator
  {
    private readonly MySqlSchemaObjectNameConverter nameConverter = new MySqlSchemaObjectNameConverter();

    public string GenerateDelete(DmlParameters parameters, DmlColumnInfo[] columns)
    {
      return "DELETE FROM " + parameters.TableName;
    }

    public string GenerateInsert(DmlParameters parameters, DmlColumnInfo[] columns, IList<object[]> rows)
    {
      StringBuilder builder = new StringBuilder();
      builder.Append("INSERT INTO ").Append(parameters.TableName).Append('(');
      builder.Append(string.Join(", ", columns.Select(c => nameConverter.QuoteName(c.Name))));
      builder.Append(") VALUES");
      for (int index = 0; index < rows.Count; index++)
      {
        builder.Append(index == 0 ? "\n  (" : ",\n  (");
        builder.Append(string.Join(", ", rows[index].Select(FormatValue)));
        builder.Append(')');
      }
      return builder.ToString();
    }

    public string GenerateUseDatabase(string databaseName)
    {
      return "USE " + nameConverter.QuoteName(databaseName);
    }

    public string GenerateForeignKeyChecks(bool enable)
    {
      return "SET FOREIGN_KEY_CHECKS = " + (enable ? "1" : "0");
    }

    public string GenerateStartTransaction()
    {
      return "START TRANSACTION";
    }

    public string GenerateCommit()
    {
      return "COMMIT";
    }

    private static string FormatValue(object value)
    {
      if (value == null || value is DBNull)
        return "NULL";
      if (value is MySqlDateTime)
        value = ((MySqlDateTime)value).Value;
      if (value is MySqlDecimal)
        value = ((MySqlDecimal)value).Value;
      if (value is bool)
        return (bool)value ? "1" : "0";
      if (value is DateTime)
        return "'" + ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss.ffffff", CultureInfo.InvariantCulture) + "'";
      if (value is DateTimeOffset)
        return "'" + ((DateTimeOffset)value).UtcDateTime.ToString("yyyy-MM-dd HH:mm:ss.ffffff", CultureInfo.InvariantCulture) + "'";
      if (value is TimeSpan)
      {
        TimeSpan time = (TimeSpan)value;
        return string.Format(CultureInfo.InvariantCulture, "'{0}{1}:{2:00}:{3:00}.{4:000000}'", time < TimeSpan.Zero ? "-" : "", Math.Abs((long)time.TotalHours), Math.Abs(time.Minutes), Math.Abs(time.Seconds), Math.Abs(time.Ticks % TimeSpan.TicksPerSecond) / 10);
      }
      if (value is byte[])
        return "X'" + BitConverter.ToString((byte[])value).Replace("-", "") + "'";
      if (value is Guid)
        return "'" + value + "'";
      if (value is string || value is char)
        return "'" + value.ToString().Replace("\\", "\\\\").Replace("'", "''") + "'";
      IConvertible convertible = value as IConvertible;
      return convertible != null ? convertible.ToString(CultureInfo.InvariantCulture) : "'" + value.ToString().Replace("\\", "\\\\").Replace("'", "''") + "'";
    }
  }
}

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Devart.SytaTor.Compare;

namespace Devart.SytaTor.SchemaTools
{
  public class ScriptBuilderOutput
  {
    private readonly TextWriter writer;

    public ScriptBuilderOutput(TextWriter writer)
    {
      this.writer = writer;
    }

    public void BeginScript(ScriptType scriptType, IServerInformation serverInformation, bool writeHeader)
    {
      if (writeHeader)
        writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "-- {0} {1:yyyy-MM-dd HH:mm:ss}", scriptType, DateTime.Now));
    }

    public void ProcessCustomStatement(string statement, int indent)
    {
      writer.WriteLine(new string(' ', indent) + statement);
    }

    public void ProcessInsert(string tableName, IList<DmlColumnInfo> columns, object[] values)
    {
      writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "INSERT INTO {0}({1}) VALUES ({2});", tableName,
        string.Join(", ", columns.Select(c => "\"" + c.Name + "\"")), string.Join(", ", values.Select((v, i) => GetLiteral(v, columns[i])))));
    }

    private static string GetLiteral(object value, DmlColumnInfo column)
    {
      if (value == null || value is DBNull)
        return "NULL";
      if (value is byte[] bytes)
        return "HEXTORAW('" + string.Concat(bytes.Select(b => b.ToString("X2", CultureInfo.InvariantCulture))) + "')";
      if (value is DateTime date)
        return "TIMESTAMP '" + date.ToString("yyyy-MM-dd HH:mm:ss.fffffff", CultureInfo.InvariantCulture) + "'";
      string text = value is IFormattable formattable ? formattable.ToString(null, CultureInfo.InvariantCulture) : value.ToString();
      return column.IsNumeric || value is decimal || value is double || value is float || value is int || value is long || value is short ? text : "'" + text.Replace("'", "''") + "'";
    }
  }
}

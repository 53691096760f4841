using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;

namespace Devart.SytaTor.SchemaTools.SqlServer
{
  public class SqlServerSchemaExport : SchemaExport
  {
    private const string ColumnsQuery = "SELECT TABLE_SCHEMA, TABLE_NAME, COLUMN_NAME, DATA_TYPE, CHARACTER_MAXIMUM_LENGTH, IS_NULLABLE, NUMERIC_PRECISION, NUMERIC_SCALE FROM INFORMATION_SCHEMA.COLUMNS c " +
      "WHERE EXISTS (SELECT 1 FROM INFORMATION_SCHEMA.TABLES t WHERE t.TABLE_SCHEMA = c.TABLE_SCHEMA AND t.TABLE_NAME = c.TABLE_NAME AND t.TABLE_TYPE = 'BASE TABLE') " +
      "ORDER BY TABLE_SCHEMA, TABLE_NAME, ORDINAL_POSITION";

    private const string ModulesQuery = "SELECT m.definition FROM sys.sql_modules m JOIN sys.objects o ON o.object_id = m.object_id WHERE o.is_ms_shipped = 0 ORDER BY o.create_date";

    public override void Export(TextWriter writer)
    {
      DbConnection connection = ConnectionSupport.Connection;
      if (Options == null || (bool)Options.GetValue("ScriptUseDatabase"))
        WriteBatch(writer, "USE " + Quote(DatabaseName));
      List<object[]> columns = Query(connection, ColumnsQuery);
      foreach (IGrouping<string, object[]> table in columns.GroupBy(c => Quote((string)c[0]) + "." + Quote((string)c[1])))
      {
        IEnumerable<string> definitions = table.Select(c => "  " + Quote((string)c[2]) + " " + c[3] + (c[4] is int && !new[] { "xml", "text", "ntext", "image" }.Contains((string)c[3]) ? "(" + ((int)c[4] == -1 ? "max" : c[4].ToString()) + ")" : ((string)c[3] == "decimal" || (string)c[3] == "numeric" ? "(" + c[6] + ", " + c[7] + ")" : string.Empty)) + ((string)c[5] == "YES" ? " NULL" : " NOT NULL"));
        WriteBatch(writer, "CREATE TABLE " + table.Key + " (\r\n" + string.Join(",\r\n", definitions) + "\r\n)");
      }
      foreach (object[] module in Query(connection, ModulesQuery).Where(m => m[0] is string))
        WriteBatch(writer, ((string)module[0]).Trim());
    }

    private static List<object[]> Query(DbConnection connection, string text)
    {
      List<object[]> rows = new List<object[]>();
      using (DbCommand command = connection.CreateCommand())
      {
        command.CommandText = text;
        using (DbDataReader reader = command.ExecuteReader())
          while (reader.Read())
          {
            object[] row = new object[reader.FieldCount];
            reader.GetValues(row);
            rows.Add(row);
          }
      }
      return rows;
    }

    private static string Quote(string name)
    {
      return "[" + name.Replace("]", "]]") + "]";
    }

    private static void WriteBatch(TextWriter writer, string text)
    {
      writer.WriteLine(text);
      writer.WriteLine("GO");
    }
  }
}

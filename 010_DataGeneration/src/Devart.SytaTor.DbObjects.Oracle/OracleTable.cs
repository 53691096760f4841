using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Devart.SytaTor.DbObjects.Oracle
{
  public class OracleTable : DbTable
  {
    public string TableType { get; set; }

    public override string GetAlterText(IDbObject target, object options)
    {
      if (target == null)
        return GetCreateText();
      StringBuilder text = new StringBuilder();
      foreach (IOracleConstraint constraint in Constraints)
      {
        IOracleConstraint targetConstraint = ((DbTable)target).Constraints.Cast<IOracleConstraint>().FirstOrDefault(c => c.Name == constraint.Name);
        if (targetConstraint != null && targetConstraint.Enabled != constraint.Enabled)
          text.AppendFormat("ALTER TABLE {0} {1} CONSTRAINT {2};{3}", Quote(Name), constraint.Enabled ? "ENABLE" : "DISABLE", Quote(constraint.Name), Environment.NewLine);
      }
      return text.ToString();
    }

    private string GetCreateText()
    {
      StringBuilder text = new StringBuilder();
      IEnumerable<string> columns = Columns.Cast<DbColumn>().Select(c => "  " + Quote(c.Name) + " " + ((OracleColumnType)c.DataType).GetTypeString() +
        (string.IsNullOrEmpty(c.DefaultValue) ? string.Empty : " DEFAULT " + c.DefaultValue) + (c.Nullable ? string.Empty : " NOT NULL"));
      text.AppendFormat("CREATE TABLE {0} ({1}{2}{1});{1}", Quote(Name), Environment.NewLine, string.Join("," + Environment.NewLine, columns));
      foreach (OracleIndex index in Indexes)
        text.AppendFormat("CREATE {0}INDEX {1} ON {2} ({3});{4}", index.Unique ? "UNIQUE " : string.Empty, Quote(index.Name), Quote(Name),
          string.Join(", ", index.Columns.Cast<DbColumn>().Select(c => Quote(c.Name))), Environment.NewLine);
      return text.ToString();
    }

    private static string Quote(string name)
    {
      return "\"" + name.Replace("\"", "\"\"") + "\"";
    }
  }
}

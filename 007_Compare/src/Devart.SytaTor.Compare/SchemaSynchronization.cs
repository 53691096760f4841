using System.Collections.Generic;
using System.IO;
using System.Linq;
using Devart.Shell;
using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.Compare
{
  public class SchemaSynchronization : DatabaseSynchronization<SchemaComparisonObject>
  {
    protected override IOptionGroup CreateOptions()
    {
      return new SchemaComparisonOptions(null);
    }

    protected override IEnumerable<string> GetStatements()
    {
      return GetStatements(ComparisonObjects.Where(o => o.IncludeInScript));
    }

    public void WriteUpdateScript(TextWriter writer, IList<IComparisonObject> objects, IOptionGroup options)
    {
      ScriptBuilder builder = new ScriptBuilder(null) { ScriptWriter = writer };
      foreach (string statement in GetStatements(objects != null ? objects.OfType<SchemaComparisonObject>() : ComparisonObjects.Where(o => o.IncludeInScript)))
        builder.ProcessCustomStatement(statement, null);
    }

    public string GetTargetObjectFullName(SchemaComparisonObject comparisonObject)
    {
      return QualifiedName(comparisonObject.TargetName);
    }

    private IEnumerable<string> GetStatements(IEnumerable<SchemaComparisonObject> items)
    {
      foreach (SchemaComparisonObject item in items)
      {
        DbTable source = (DbTable)(SourceToTargetDirection ? item.Source : item.Target);
        DbTable target = (DbTable)(SourceToTargetDirection ? item.Target : item.Source);
        if (target == null)
          yield return TargetProvider.GetCreateTableScript(source, QualifiedName(source.Name));
        else if (source == null)
          yield return "DROP TABLE " + QualifiedName(target.Name);
        else
        {
          foreach (string statement in GetAlterTable(item, source, target))
            yield return statement;
        }
      }
    }

    private string GetKey(DbTable table)
    {
      return string.Join(", ", SchemaComparison.GetPrimaryKey(table).Select(TargetProvider.QuoteName));
    }

    private IEnumerable<string> GetAlterTable(SchemaComparisonObject item, DbTable source, DbTable target)
    {
      string table = QualifiedName(target.Name);
      bool keyChanged = !SchemaComparison.GetPrimaryKey(source).SequenceEqual(SchemaComparison.GetPrimaryKey(target));
      if (keyChanged && SchemaComparison.GetPrimaryKey(target).Count > 0)
        yield return "ALTER TABLE " + table + " DROP PRIMARY KEY";
      foreach (SchemaComparisonObject column in item.Children.Where(c => c.IncludeInScript))
      {
        DbColumn sourceColumn = (DbColumn)(SourceToTargetDirection ? column.Source : column.Target);
        DbColumn targetColumn = (DbColumn)(SourceToTargetDirection ? column.Target : column.Source);
        if (targetColumn == null)
          yield return "ALTER TABLE " + table + " ADD COLUMN " + TargetProvider.GetColumnScript(sourceColumn);
        else if (sourceColumn == null)
          yield return "ALTER TABLE " + table + " DROP COLUMN " + TargetProvider.QuoteName(targetColumn.Name);
        else
          yield return "ALTER TABLE " + table + " MODIFY COLUMN " + TargetProvider.GetColumnScript(sourceColumn);
      }
      if (keyChanged && SchemaComparison.GetPrimaryKey(source).Count > 0)
        yield return "ALTER TABLE " + table + " ADD PRIMARY KEY (" + GetKey(source) + ")";
    }
  }
}

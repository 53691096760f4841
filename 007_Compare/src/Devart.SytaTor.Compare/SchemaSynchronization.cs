using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Devart.Shell;
using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.Compare
{
  public class SchemaSynchronization : DatabaseSynchronization<SchemaComparisonObject>, ISchemaSynchronization
  {
    protected override IOptionGroup CreateOptions()
    {
      return new SchemaComparisonOptions(null);
    }

    public SchemaSynchronizationStrategy SynchronizationStrategy { get; set; }

    protected override IEnumerable<string> GetStatements()
    {
      return GetStatements(GetSyncActions());
    }

    public IList<SchemaComparisonObject> GetSyncActions()
    {
      return ComparisonObjects.Where(o => (o.IncludeInScript || o.IncludedAsDependency) && !o.ExcludedByFilter).ToList();
    }

    public void ClearContext()
    {
      nullValuesResolveConfigurations.Clear();
    }

    public void WriteUpdateScript(TextWriter writer, IList<IComparisonObject> objects, IOptionGroup options)
    {
      ScriptBuilder builder = new ScriptBuilder(null) { ScriptWriter = writer };
      foreach (string statement in GetStatements(objects != null ? objects.OfType<SchemaComparisonObject>() : GetSyncActions()))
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
        {
          NullValuesResolveConfiguration nulls = GetNullValuesResolveConfiguration(target, sourceColumn, targetColumn);
          if (nulls != null && nulls.ResolvingType == nulls.UpdateNulls)
            yield return "UPDATE " + table + " SET " + TargetProvider.QuoteName(targetColumn.Name) + " = " + nulls.UpdateNulls.CustomValue + " WHERE " + TargetProvider.QuoteName(targetColumn.Name) + " IS NULL";
          yield return "ALTER TABLE " + table + " MODIFY COLUMN " + TargetProvider.GetColumnScript(sourceColumn);
        }
      }
      if (keyChanged && SchemaComparison.GetPrimaryKey(source).Count > 0)
        yield return "ALTER TABLE " + table + " ADD PRIMARY KEY (" + GetKey(source) + ")";
    }
  
    private readonly Dictionary<string, NullValuesResolveConfiguration> nullValuesResolveConfigurations = new Dictionary<string, NullValuesResolveConfiguration>();

    private NullValuesResolveConfiguration GetNullValuesResolveConfiguration(DbTable target, DbColumn sourceColumn, DbColumn targetColumn)
    {
      if (sourceColumn.Nullable || !targetColumn.Nullable)
        return null;
      string name = target.Name + "." + targetColumn.Name;
      NullValuesResolveConfiguration configuration;
      if (!nullValuesResolveConfigurations.TryGetValue(name, out configuration))
        nullValuesResolveConfigurations[name] = configuration = new NullValuesResolveConfiguration(sourceColumn);
      return configuration;
    }

    public ICollection<WarningInfo> GetWarningList(bool resolvableOnly)
    {
      List<WarningInfo> warnings = new List<WarningInfo>();
      foreach (SchemaComparisonObject item in ComparisonObjects.Where(o => o.IncludeInScript))
      {
        DbTable source = (DbTable)(SourceToTargetDirection ? item.Source : item.Target);
        DbTable target = (DbTable)(SourceToTargetDirection ? item.Target : item.Source);
        if (source == null || target == null)
        {
          if (source == null && !resolvableOnly)
            warnings.Add(new WarningInfo(target.Name, CompareSR.SchemaSynchronization_DataLoss, null));
          continue;
        }
        foreach (SchemaComparisonObject column in item.Children.Where(c => c.IncludeInScript))
        {
          DbColumn sourceColumn = (DbColumn)(SourceToTargetDirection ? column.Source : column.Target);
          DbColumn targetColumn = (DbColumn)(SourceToTargetDirection ? column.Target : column.Source);
          if (sourceColumn == null && !resolvableOnly)
            warnings.Add(new WarningInfo(target.Name + "." + targetColumn.Name, CompareSR.SchemaSynchronization_DataLoss, null));
          else if (sourceColumn != null && targetColumn != null && GetNullValuesResolveConfiguration(target, sourceColumn, targetColumn) != null)
            warnings.Add(new WarningInfo(target.Name + "." + targetColumn.Name, CompareSR.SchemaSynchronization_NotNullColumns, GetNullValuesResolveConfiguration(target, sourceColumn, targetColumn)));
        }
      }
      return warnings;
    }

    public ICollection<ISchemaComparisonObject> GetAdditionalDependencies()
    {
      return ComparisonObjects.Where(o => !o.IncludeInScript && GetDependencyReasons(o).Count > 0).Cast<ISchemaComparisonObject>().ToList();
    }

    public bool IsDependencyCheckEnable(SchemaComparisonObject comparisonObject)
    {
      return !comparisonObject.IncludeInScript && comparisonObject.AllowToggleOperation;
    }

    public IDictionary<IDbObject, DependencyInfo> GetDependencyReasons(SchemaComparisonObject comparisonObject)
    {
      Dictionary<IDbObject, DependencyInfo> reasons = new Dictionary<IDbObject, DependencyInfo>();
      DbTable referenced = (DbTable)(SourceToTargetDirection ? comparisonObject.Source : comparisonObject.Target);
      if (referenced == null || (SourceToTargetDirection ? comparisonObject.Target : comparisonObject.Source) != null)
        return reasons;
      foreach (SchemaComparisonObject item in ComparisonObjects.Where(o => o.IncludeInScript && o != comparisonObject))
      {
        DbTable table = (DbTable)(SourceToTargetDirection ? item.Source : item.Target);
        if (table == null)
          continue;
        foreach (DbForeignKey key in table.Constraints.OfType<DbForeignKey>().Where(k => string.Equals(k.ReferencedTableName, referenced.Name, StringComparison.OrdinalIgnoreCase)))
          reasons[key] = new DependencyInfo { DependentObject = table };
      }
      return reasons;
    }

    public IStorageComparison ComparisonResult
    {
      get { return Comparison; }
    }

    public void Initialize(IStorageComparison comparison, IOptionGroup options, IMetadataProvider sourceProvider, IMetadataProvider targetProvider)
    {
      Initialize(comparison);
      Options = options;
    }
  }
}

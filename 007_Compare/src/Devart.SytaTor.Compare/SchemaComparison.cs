using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.Compare
{
  public class SchemaComparison : DatabaseComparison<SchemaComparisonObject>, ISchemaComparison
  {
    private static readonly string[] LengthTypes = { "char", "varchar", "binary", "varbinary", "bit" };
    private static readonly string[] PrecisionTypes = { "decimal", "numeric" };

    public SchemaComparison()
    {
      Options = new SchemaComparisonOptions(null);
    }

    public string ObjectTypeFilter { get; set; }

    public void Clear()
    {
      ClearMap();
    }

    protected override SchemaComparisonObject CompareTables(DbTable source, DbTable target)
    {
      if (source == null || target == null)
        return new SchemaComparisonObject("Table", source, target, source != null ? ComparisonState.Source : ComparisonState.Target) { WarningMessage = source == null ? string.Format(CompareSR.SchemaComparison_DataLossWarning, target.Name) : null };

      List<SchemaComparisonObject> columns = new List<SchemaComparisonObject>();
      List<DbColumn> targetColumns = target.Columns.Cast<DbColumn>().ToList();
      SchemaComparisonObject mapped = Mapper == null ? null : Mapper.ComparisonObjects.OfType<SchemaComparisonObject>().FirstOrDefault(o => o.CustomMappedSubObjects && o.MappedSubObjects != null && o.Source.Name == source.Name && o.Target.Name == target.Name);
      foreach (DbColumn column in source.Columns)
      {
        DbColumn targetColumn = mapped != null
          ? mapped.MappedSubObjects.Where(c => c.Source.Name == column.Name).Select(c => targetColumns.FirstOrDefault(t => t.Name == c.Target.Name)).FirstOrDefault()
          : targetColumns.FirstOrDefault(c => string.Equals(c.Name, column.Name, StringComparison.OrdinalIgnoreCase));
        if (targetColumn == null)
          columns.Add(new SchemaComparisonObject("Column", column, null, ComparisonState.Source));
        else
        {
          targetColumns.Remove(targetColumn);
          columns.Add(new SchemaComparisonObject("Column", column, targetColumn, GetColumnDefinition(column) == GetColumnDefinition(targetColumn) ? ComparisonState.Identical : ComparisonState.Different));
        }
      }
      columns.AddRange(targetColumns.Select(c => new SchemaComparisonObject("Column", null, c, ComparisonState.Target) { WarningMessage = string.Format(CompareSR.SchemaComparison_DataLossWarning, target.Name + "." + c.Name) }));
      bool keysEqual = GetPrimaryKey(source).SequenceEqual(GetPrimaryKey(target), StringComparer.OrdinalIgnoreCase);
      SchemaComparisonObject result = new SchemaComparisonObject("Table", source, target, keysEqual && columns.All(c => c.State == ComparisonState.Identical) ? ComparisonState.Identical : ComparisonState.Different);
      result.Children.AddRange(columns);
      result.MappedSubObjects = columns.Where(c => c.Source != null && c.Target != null).Cast<IComparisonObject>().ToList();
      result.CustomMappedSubObjects = mapped != null;
      columns.ForEach(c => c.Owner = result);
      result.WarningMessage = string.Join(Environment.NewLine, columns.Select(c => c.WarningMessage).Where(m => m != null));
      if (result.WarningMessage.Length == 0)
        result.WarningMessage = null;
      return result;
    }

    public FiltersCollection ObjectsFilter { get; set; }

    public ProjectMetadataProvider ProjectProvider
    {
      get { return SourceProvider as ProjectMetadataProvider ?? TargetProvider as ProjectMetadataProvider; }
    }

    public bool IsProjectModified { get; set; }

    public bool NeedRefresh
    {
      get { return !HasCompleted; }
    }

    public void ApplyObjectsFilter()
    {
      foreach (SchemaComparisonObject comparisonObject in Result.ComparisonObjects)
        comparisonObject.ExcludedByFilter = ObjectsFilter != null && !ObjectsFilter.Contains(comparisonObject);
    }

    public void ResetObjectsFilter()
    {
      foreach (SchemaComparisonObject comparisonObject in Result.ComparisonObjects)
        comparisonObject.ExcludedByFilter = false;
    }

    public IDictionary<string, string[]> GetObjectTypes(bool comparedOnly)
    {
      IEnumerable<string> types = comparedOnly ? Result.ComparisonObjects.Select(o => o.ObjectType) : SupportedObjectTypes;
      return types.Distinct().ToDictionary(t => t, t => new[] { t });
    }

    public string GetDdlText(SchemaComparisonObject comparisonObject, bool isSource)
    {
      DbTable table = (DbTable)(isSource ? comparisonObject.Source : comparisonObject.Target);
      if (table == null)
        return string.Empty;
      DatabaseMetadataProvider provider = (DatabaseMetadataProvider)(isSource ? SourceProvider : TargetProvider);
      List<string> lines = provider.GetCreateTableScript(table, provider.QuoteName(table.Name)).Split('\n').ToList();
      if (SytaTorUtils.GetOptionValue(Options, "SortColumnsAndConstraints", false) && lines.Count > 3)
      {
        List<string> body = lines.GetRange(1, lines.Count - 2).Select(l => l.TrimEnd(',')).ToList();
        body = body.Where(l => !l.TrimStart().StartsWith("PRIMARY KEY", StringComparison.Ordinal)).OrderBy(l => l, StringComparer.OrdinalIgnoreCase).Concat(body.Where(l => l.TrimStart().StartsWith("PRIMARY KEY", StringComparison.Ordinal))).ToList();
        lines = new[] { lines[0] }.Concat(body.Select((l, i) => i < body.Count - 1 ? l + "," : l)).Concat(new[] { lines[lines.Count - 1] }).ToList();
      }
      return string.Join(Environment.NewLine, lines) + (SytaTorUtils.GetOptionValue(Options, "UseDelimiter", false) ? ";" : string.Empty);
    }

    protected override bool IsIncluded(SchemaComparisonObject comparisonObject)
    {
      return comparisonObject.IncludeInScript || comparisonObject.State == ComparisonState.Identical;
    }

    protected override string GetName(SchemaComparisonObject comparisonObject)
    {
      return comparisonObject.Name;
    }

    protected override void SetIncluded(SchemaComparisonObject comparisonObject, bool included)
    {
      comparisonObject.IncludeInScript = included;
    }


    public static IList<string> GetPrimaryKey(DbTable table)
    {
      DbIndex key = table.Constraints.OfType<DbIndex>().FirstOrDefault(c => c.Name == "PRIMARY");
      return key != null ? key.Columns.Cast<DbColumn>().Select(c => c.Name).ToList() : new List<string>();
    }

    public static string GetTypeText(DbDataType type)
    {
      string name = type.Name.ToLowerInvariant();
      if (type.Values != null && type.Values.Count > 0)
        name += "(" + string.Join(",", type.Values.Select(v => "'" + v.Replace("'", "''") + "'")) + ")";
      else if (PrecisionTypes.Contains(name) && type.Precision.HasValue)
        name += string.Format(CultureInfo.InvariantCulture, "({0},{1})", type.Precision, type.Scale ?? 0);
      else if (LengthTypes.Contains(name) && type.Length > 0)
        name += string.Format(CultureInfo.InvariantCulture, "({0})", type.Length);
      return type.IsUnsigned ? name + " unsigned" : name;
    }

    public static string GetColumnDefinition(DbColumn column)
    {
      string definition = GetTypeText(column.DataType) + (column.Nullable ? " NULL" : " NOT NULL");
      if (column.DefaultValue != null && !column.IsAutoIncrement)
        definition += " DEFAULT " + column.DefaultValue;
      return column.IsAutoIncrement ? definition + " AUTO_INCREMENT" : definition;
    }
  }
}

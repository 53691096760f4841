using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.Compare
{
  public class DataComparison : DatabaseComparison<DataComparisonObject>, IDataComparison
  {
    public const string NoKeyDescription = "The table has no comparison key.";

    public DataComparison()
    {
      Options = new DataComparisonOptions(null);
    }

    private Dictionary<string, DataCompareCachedObject> cache;

    public IList<string> SourceEnabledDdlTriggers { get; } = new List<string>();

    public IList<string> TargetEnabledDdlTriggers { get; } = new List<string>();

    public int SourceDdlTriggersCount
    {
      get { return SourceEnabledDdlTriggers.Count; }
    }

    public int TargetDdlTriggersCount
    {
      get { return TargetEnabledDdlTriggers.Count; }
    }

    public bool NeedGenerateObjectsFullName
    {
      get { return SourceProvider != null && TargetProvider != null && !string.Equals(SourceProvider.SchemaName, TargetProvider.SchemaName, StringComparison.OrdinalIgnoreCase); }
    }

    public void SetCache(Dictionary<string, DataCompareCachedObject> cache)
    {
      this.cache = cache;
    }

    protected override int DescribeTaskIndex
    {
      get { return -1; }
    }

    protected override int MappingTaskIndex
    {
      get { return Mapper.ResetMapType == ResetMapType.ReCreate ? 0 : -1; }
    }

    protected override int CompareTaskIndex
    {
      get { return Mapper.ResetMapType == ResetMapType.ReCreate ? 1 : 0; }
    }

    protected override DataComparisonObject CompareTables(DbTable source, DbTable target)
    {
      DataComparisonObject result = new DataComparisonObject(source, target);
      if (result.Unmapped)
        return result;
      List<string> targetColumns = target.Columns.Cast<DbColumn>().Select(c => c.Name).ToList();
      Dictionary<string, IList<string>> keys = GetUniqueKeys(source).Where(k => k.Value.All(c => targetColumns.Contains(c, StringComparer.OrdinalIgnoreCase))).ToDictionary(k => k.Key, k => k.Value);
      result.InitializeColumns(source.Columns.Cast<DbColumn>().Select(c => c.Name).Where(c => targetColumns.Contains(c, StringComparer.OrdinalIgnoreCase)), keys);
      DataComparisonObject mapped = Mapper.ComparisonObjects.OfType<DataComparisonObject>().FirstOrDefault(o => o.Source.Name == source.Name && o.Target.Name == target.Name);
      if (mapped != null)
      {
        result.SourceSqlFilter = mapped.SourceSqlFilter;
        result.TargetSqlFilter = mapped.TargetSqlFilter;
      }
      if (mapped != null && (mapped.UniqueKey == DataComparisonObject.CustomKey || mapped.UniqueKey != null && keys.ContainsKey(mapped.UniqueKey)))
      {
        if (mapped.UniqueKey == DataComparisonObject.CustomKey)
          result.KeyColumns.AddRange(mapped.KeyColumns);
        result.SetUniqueKey(mapped.UniqueKey, true);
      }
      else if (keys.Count > 0)
        result.SetUniqueKey(keys.ContainsKey("PRIMARY") ? "PRIMARY" : keys.Keys.First(), true);
      if (result.KeyColumns.Count == 0)
      {
        result.ValidityDescription = NoKeyDescription;
        result.ComparisonResult = new DataComparisonResult();
        return result;
      }

      DataComparisonResult comparisonResult = new DataComparisonResult { KeyColumnCount = result.KeyColumns.Count, CacheDirectory = Path.Combine(Path.GetTempPath(), "SytaTor", "DataCompare") };
      Dictionary<string, object[]> targetRows = new Dictionary<string, object[]>();
      foreach (object[] row in ((DatabaseMetadataProvider)TargetProvider).ReadRows(target.Name, result.ColumnNames, result.TargetSqlFilter))
        targetRows[GetKey(row, result.KeyColumns.Count)] = row;
      foreach (object[] row in ((DatabaseMetadataProvider)SourceProvider).ReadRows(source.Name, result.ColumnNames, result.SourceSqlFilter))
      {
        string key = GetKey(row, result.KeyColumns.Count);
        object[] targetRow;
        if (!targetRows.TryGetValue(key, out targetRow))
          comparisonResult.Records.Add(new DataComparisonRecord(ComparisonState.Source, row, null));
        else
        {
          targetRows.Remove(key);
          bool equal = Enumerable.Range(0, row.Length).All(i => ToText(row[i]) == ToText(targetRow[i]));
          comparisonResult.Records.Add(new DataComparisonRecord(equal ? ComparisonState.Identical : ComparisonState.Different, row, targetRow));
        }
      }
      comparisonResult.Records.AddRange(targetRows.Values.Select(row => new DataComparisonRecord(ComparisonState.Target, null, row)));
      DataCompareCachedObject cached;
      if (cache != null && cache.TryGetValue(result.Name + result.ObjectType, out cached))
        foreach (DataComparisonRecord record in comparisonResult.Records)
          record.Included = record.State == ComparisonState.Source ? cached.IncludeSource
            : record.State == ComparisonState.Target ? cached.IncludeTarget
            : record.State == ComparisonState.Different ? cached.IncludeDifferent : record.Included;
      result.ComparisonResult = comparisonResult;
      return result;
    }

    protected override bool IsIncluded(DataComparisonObject comparisonObject)
    {
      return comparisonObject.IncludeInComparison;
    }

    protected override string GetName(DataComparisonObject comparisonObject)
    {
      return comparisonObject.Name;
    }

    protected override void SetIncluded(DataComparisonObject comparisonObject, bool included)
    {
      comparisonObject.IncludeInComparison = included;
    }


    public static IEnumerable<KeyValuePair<string, IList<string>>> GetUniqueKeys(DbTable table)
    {
      return table.Constraints.OfType<DbIndex>().Concat(table.Indexes.OfType<DbIndex>()).Where(i => i.Unique)
        .Select(i => new KeyValuePair<string, IList<string>>(i.Name, i.Columns.Cast<DbColumn>().Select(c => c.Name).ToList()));
    }

    private static string GetKey(object[] row, int keyCount)
    {
      return string.Join("\u0001", row.Take(keyCount).Select(ToText));
    }

    public static string ToText(object value)
    {
      if (value == null || value is DBNull)
        return "\u0000";
      byte[] bytes = value as byte[];
      if (bytes != null)
        return BitConverter.ToString(bytes);
      IConvertible convertible = value as IConvertible;
      return convertible != null ? convertible.ToString(CultureInfo.InvariantCulture) : value.ToString();
    }
  }
}

using System;
using System.Collections.Generic;
using System.Linq;
using Devart.Shell;
using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.Compare
{
  public class DataComparisonObject : ComparisonObject<IDbTable>, IComparisonObject
  {
    public const string CustomKey = "Columns";

    private readonly List<string> columns = new List<string>();

    public DataComparisonObject(DbTable source, DbTable target)
    {
      Source = source;
      Target = target;
      KeyColumns = new List<string>();
      CompareColumns = new List<string>();
      UniqueKeys = new Dictionary<string, IList<string>>(StringComparer.OrdinalIgnoreCase);
      IncludeInComparison = true;
      IncludeSourceRecords = IncludeDifferentRecords = IncludeTargetRecords = true;
    }

    public DbTable Source { get; private set; }

    public DbTable Target { get; private set; }

    IDbObject IComparisonObject.Source
    {
      get { return Source; }
    }

    IDbObject IComparisonObject.Target
    {
      get { return Target; }
    }

    public string Name
    {
      get { return (Source ?? Target).Name; }
    }

    public string ResultObjectName
    {
      get { return Name; }
    }

    public bool CanIncludeInComparison
    {
      get { return (Validity & ValidityType.TablesWithDifferentStructure) == ValidityType.None; }
    }

    public string TargetName
    {
      get { return Target != null ? Target.Name : Source.Name; }
    }

    public bool Unmapped
    {
      get { return Source == null || Target == null; }
    }

    public bool CustomMapped
    {
      get { return !Unmapped && !string.Equals(Source.Name, Target.Name, StringComparison.OrdinalIgnoreCase); }
    }

    public bool CustomColumnMapped { get; set; }

    public List<string> KeyColumns { get; private set; }

    public List<string> CompareColumns { get; private set; }

    public IDictionary<string, IList<string>> UniqueKeys { get; private set; }

    public string UniqueKey { get; private set; }

    public string SourceSqlFilter { get; set; }

    public string TargetSqlFilter { get; set; }

    public void InitializeColumns(IEnumerable<string> comparableColumns, IDictionary<string, IList<string>> uniqueKeys)
    {
      columns.AddRange(comparableColumns);
      foreach (KeyValuePair<string, IList<string>> key in uniqueKeys)
        UniqueKeys.Add(key);
    }

    public void SetUniqueKey(string key, bool updateColumns)
    {
      UniqueKey = key;
      if (key != CustomKey)
      {
        KeyColumns.Clear();
        KeyColumns.AddRange(UniqueKeys[key]);
      }
      if (updateColumns)
      {
        CompareColumns.Clear();
        CompareColumns.AddRange(columns.Where(c => !KeyColumns.Contains(c, StringComparer.OrdinalIgnoreCase)));
      }
      ValidityDescription = KeyColumns.Count == 0 ? DataComparison.NoKeyDescription : null;
    }

    public IList<ColumnComparisonObject> MappedColumns
    {
      get { return columns.Select(c => new ColumnComparisonObject(c, KeyColumns.Contains(c) || CompareColumns.Contains(c))).ToList(); }
    }

    public int IncludedColumnsCount
    {
      get { return CompareColumns.Count; }
    }

    public IList<string> GetColumnsToCompare(bool all)
    {
      return all ? columns.Where(c => !KeyColumns.Contains(c, StringComparer.OrdinalIgnoreCase)).ToList() : CompareColumns;
    }

    public IList<string> ColumnNames
    {
      get { return KeyColumns.Concat(CompareColumns).ToList(); }
    }

    public bool IncludeInComparison { get; set; }

    public bool IncludeInScript
    {
      get { return IncludeInComparison && ComparisonResult != null; }
      set
      {
        if (ComparisonResult != null)
          foreach (DataComparisonRecord record in ComparisonResult.Records)
            record.Included = value;
      }
    }

    public SyncDirection Direction { get; set; }

    public bool HasRecords
    {
      get { return ComparisonResult != null && ComparisonResult.HasRecordsToSynchronize; }
    }

    public bool IsModified
    {
      get { return ComparisonResult != null && ComparisonResult.Records.Any(r => !r.Included); }
    }

    public string ObjectType
    {
      get { return (Source ?? Target).ObjectType; }
    }

    public bool IncludeSourceRecords { get; set; }

    public bool IncludeDifferentRecords { get; set; }

    public bool IncludeTargetRecords { get; set; }

    public string ValidityDescription { get; set; }

    public ValidityType Validity
    {
      get { return (ValidityDescription != null ? ValidityType.DifferentComparisonKeyFormat | ValidityType.MappingErrors : ValidityType.None) | (Source == null ? ValidityType.MissingInSource : ValidityType.None) | (Target == null ? ValidityType.MissingInTarget : ValidityType.None); }
    }

    public string ErrorMessage { get; set; }

    public DataComparisonResult ComparisonResult { get; set; }

    public int IncludedDifferentRecordCount
    {
      get { return IncludeDifferentRecords && ComparisonResult != null ? ComparisonResult.GetRecords(ComparisonState.Different).Count(r => r.Included) : 0; }
    }

    public int IncludedSourceRecordCount
    {
      get { return IncludeSourceRecords && ComparisonResult != null ? ComparisonResult.GetRecords(ComparisonState.Source).Count(r => r.Included) : 0; }
    }

    public int IncludedTargetRecordCount
    {
      get { return IncludeTargetRecords && ComparisonResult != null ? ComparisonResult.GetRecords(ComparisonState.Target).Count(r => r.Included) : 0; }
    }

    public ComparisonState State
    {
      get
      {
        if (Target == null)
          return ComparisonState.Source;
        if (Source == null)
          return ComparisonState.Target;
        if (ComparisonResult == null)
          return ComparisonState.Unknown;
        return ComparisonResult.HasRecordsToSynchronize ? ComparisonState.Different : ComparisonState.Identical;
      }
    }

    public bool IsSourceFiltered
    {
      get { return !string.IsNullOrEmpty(SourceSqlFilter); }
    }

    public bool IsTargetFiltered
    {
      get { return !string.IsNullOrEmpty(TargetSqlFilter); }
    }

    public string GetObjectFullName(GetFullNamePurpose purpose, IDbObject dbObject, IOptionGroup options = null, object context = null)
    {
      if (dbObject == null)
        return string.Empty;
      bool useSchemaName = options == null || (bool)options.GetValue("UseSchemaNamePrefix");
      return useSchemaName ? dbObject.FullName : dbObject.Name;
    }

    public string GetSourceObjectFullName(GetFullNamePurpose purpose)
    {
      return GetObjectFullName(purpose, Source);
    }

    public string GetTargetObjectFullName(GetFullNamePurpose purpose)
    {
      return GetObjectFullName(purpose, Target);
    }

    public bool IsIncluded(DataComparisonRecord record)
    {
      if (!record.Included)
        return false;
      switch (record.State)
      {
        case ComparisonState.Source:
          return IncludeSourceRecords;
        case ComparisonState.Different:
          return IncludeDifferentRecords;
        case ComparisonState.Target:
          return IncludeTargetRecords;
        default:
          return false;
      }
    }
  }
}

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Devart.Shell;
using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.Compare
{
  public class DataSynchronization : DatabaseSynchronization<DataComparisonObject>
  {
    public DataSynchronizationStrategy SynchronizationStrategy { get; set; }

    public IList<string> TargetEnabledTriggers { get; set; }

    public int TargetDdlTriggersCount { get; set; }

    public IDictionary<IDbObject, IList<DependencyInfo>> TargetDependencies { get; set; }

    protected override void Synchronize(SynchronizeType synchronizeType)
    {
      DataSynchronizationStrategy strategy = SynchronizationStrategy;
      if (strategy == null && synchronizeType == SynchronizeType.Direct)
        strategy = new DataDirectSynchronizationStrategy();
      else if (strategy == null)
        strategy = new DataFileSynchronizationStrategy { FileName = Options.GetValue<string>(synchronizeType == SynchronizeType.Editor ? "SynchronizationEditorFileName" : "SynchronizationFileName") };
      strategy.Synchronize(this);
    }

    protected override IOptionGroup CreateOptions()
    {
      return new DataComparisonOptions(null);
    }

    protected override IEnumerable<string> GetStatements()
    {
      IDmlGenerator dmlGenerator = ServiceManager.GetContainer(TargetProvider.ConnectionSupport.Provider).Resolve<IDmlGenerator>();
      foreach (DataComparisonObject item in ComparisonObjects.Where(o => o.IncludeInComparison && o.ComparisonResult != null))
      {
        string table = QualifiedName(SourceToTargetDirection ? item.Target.Name : item.Source.Name);
        DmlColumnInfo[] columns = item.ColumnNames.Select(c => new DmlColumnInfo(c)).ToArray();
        ComparisonState onlyInSource = SourceToTargetDirection ? ComparisonState.Source : ComparisonState.Target;
        foreach (DataComparisonRecord record in item.ComparisonResult.Records.Where(item.IsIncluded))
        {
          object[] source = SourceToTargetDirection ? record.Source : record.Target;
          object[] target = SourceToTargetDirection ? record.Target : record.Source;
          if (record.State == onlyInSource)
            yield return dmlGenerator.GenerateInsert(new DmlParameters(table), columns, new[] { source });
          else if (record.State == ComparisonState.Different)
            yield return "UPDATE " + table + " SET " + GetAssignments(item, item.KeyColumns.Count, item.ColumnNames.Count, source, ", ") + " WHERE " + GetAssignments(item, 0, item.KeyColumns.Count, target, " AND ");
          else
            yield return "DELETE FROM " + table + " WHERE " + GetAssignments(item, 0, item.KeyColumns.Count, target, " AND ");
        }
      }
    }

    private string GetAssignments(DataComparisonObject item, int start, int end, object[] row, string separator)
    {
      IList<string> names = item.ColumnNames;
      return string.Join(separator, Enumerable.Range(start, end - start).Select(i => TargetProvider.QuoteName(names[i]) + " = " + FormatValue(row[i])));
    }

    private static string FormatValue(object value)
    {
      if (value == null || value is DBNull)
        return "NULL";
      if (value is bool)
        return (bool)value ? "1" : "0";
      if (value is DateTime)
        return "'" + ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss.ffffff", CultureInfo.InvariantCulture) + "'";
      if (value is byte[])
        return "X'" + BitConverter.ToString((byte[])value).Replace("-", "") + "'";
      if (value is string || value is char || value is Guid || value is TimeSpan)
        return "'" + value.ToString().Replace("\\", "\\\\").Replace("'", "''") + "'";
      return DataComparison.ToText(value);
    }
  }
}

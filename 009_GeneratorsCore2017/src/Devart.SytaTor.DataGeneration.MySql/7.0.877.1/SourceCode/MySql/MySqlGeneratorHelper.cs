/*
 * Adapts MySQL schema objects for the data generator. CreateTable wraps a table and builds a
 * DgColumn for each of its columns through CreateColumn. It also gathers the column sets of unique
 * indexes and unique keys and passes them to the table's Initialize. CreateColumn asks the
 * registrator, resolved on first use, whether generators exist for the column's type, and looks up
 * the column's collation through a comparison helper that is also resolved on first use. Other
 * members answer connection-level questions such as server name, database names and system
 * databases, filter check constraints per column while stripping charset introducers, and copy
 * general settings into generator options.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Devart.Data.MySql;
using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.SytaTor.DataGeneration;
using Devart.SytaTor.DataGeneration.Enums;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.MySql;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.DbObjects.MySql;
using Devart.Shell;
using Devart.Shell.Common.Utils;

namespace DataGeneration.Support
{

  internal class MySqlDgHelper : IDgHelper
  {
    private readonly Devart.Shell.IIocContainer _container;
    private Devart.SytaTor.Compare.CompareHelper _compareHelper;
    /// <summary>
    /// Resolved from the container on first access through Registrator, not in the constructor. The
    /// cast requires the registered IDgRegistrator to be a MySqlDataGeneratorRegistrator.
    /// </summary>
    private readonly Lazy<MySqlDataGeneratorRegistrator> _registrator;

    public MySqlDgHelper(Devart.Shell.IIocContainer container)
    {
      Devart.Guard.ArgumentNotNull(container, "container");
      _container = container;
      _registrator = new Lazy<MySqlDataGeneratorRegistrator>(() => (MySqlDataGeneratorRegistrator) _container.Resolve<IDgRegistrator>());
    }

    private MySqlDataGeneratorRegistrator Registrator
    {
      get { return _registrator.Value; }
    }

    public DgTable CreateTable(Devart.SytaTor.IDbTable table)
    {
      Devart.Guard.ArgumentNotNull(table, "table");
      // The table must be a DbTable, or this cast throws. IsSupportedTable later narrows support
      // to MySqlTable.
      DbTable mySqlTable = (DbTable) table;

      IDbObjectCache resolve = ServiceManager.GetContainer(((DbObject) mySqlTable).ConnectionSupport.Provider).Resolve<IDbObjectCache>();
      resolve.GetManager(((DbObject) mySqlTable).ConnectionSupport);
      List<DgColumn> list = new List<DgColumn>();

      DgTable unsupportedDgTable = new DgTable(((IDbObject) table).Name, ((IDbObject) table).Name, DbObjectUtils.GetDatabaseName((IDbObject) table));

      foreach (DbColumn column in (CollectionBase) mySqlTable.Columns)
        list.Add(CreateColumn(unsupportedDgTable, (IDbColumn) column));

      // Collects column sets from two sources: entries in Indexes that are MySqlIndex and flagged
      // Unique, and entries in Constraints that are MySqlUniqueKey and flagged Unique. Union drops
      // a collection that appears in both, as judged by the collection type's equality. When
      // neither source has an entry, the array is empty.
      IDbColumnCollection[] array1 = Enumerable.Union<IDbColumnCollection>(Enumerable.Select<MySqlIndex, IDbColumnCollection>(Enumerable.Where<MySqlIndex>(Enumerable.OfType<MySqlIndex>((IEnumerable) mySqlTable.Indexes), (Func<MySqlIndex, bool>) (index => ((DbIndex) index).Unique)), (Func<MySqlIndex, IDbColumnCollection>) (bj => ((DbIndex) bj).Columns)), Enumerable.Select<MySqlUniqueKey, IDbColumnCollection>(Enumerable.Where<MySqlUniqueKey>(Enumerable.OfType<MySqlUniqueKey>((IEnumerable) mySqlTable.Constraints), (Func<MySqlUniqueKey, bool>) (bk => ((DbIndex) bk).Unique)), (Func<MySqlUniqueKey, IDbColumnCollection>) (bl => ((DbIndex) bl).Columns))).ToArray();
      unsupportedDgTable.Initialize(list, HasInsertTriggers(mySqlTable), array1);
      unsupportedDgTable.CanTruncate = mySqlTable.CanTruncate;
      unsupportedDgTable.IsSupported = IsSupportedTable(mySqlTable);
      unsupportedDgTable.DbObject = mySqlTable;
      return unsupportedDgTable;
    }

    public DgColumn CreateColumn(DgTable table, IDbColumn dbColumn)
    {
      DbColumn mySqlColumn = (DbColumn) dbColumn;
      DbDataType dataType = mySqlColumn.DataType;
      CollationInfo collation1 = (CollationInfo) null;
      if (!string.IsNullOrEmpty(mySqlColumn.Collation))
        collation1 = FindCollationInfo(mySqlColumn.Collation);
      // The DgColumn records whether any generator is registered for the column's type. The blob
      // flag comes from IsUgtableBlobType, which returns false, and the two flags after it are
      // false as well.
      DgColumn dgColumn = new DgColumn(table, (IDbColumn) mySqlColumn, Registrator.HasRegisteredGenerators(new DgColumnType((IDbColumnType) mySqlColumn.DataType)), new bool?(IsUgtableBlobType((IDbColumnType) dataType)), new bool?(false), new bool?(false), collation1);

      // AdjustDataTypeName renames TINYINT(1) to BOOL directly on dgColumn.DataType and returns an
      // empty string, so the assignment below runs only for a non-empty name.
      string populateDataType = AdjustDataTypeName(dgColumn.DataType);

      if (!string.IsNullOrEmpty(populateDataType))
        dgColumn.DataType.Name = populateDataType;

      return dgColumn;
    }

    public string GetCustomGeneratorsDirectory()
    {
      return RegUtils.GetDirectoryFromRegistry(string.Empty, "DataGenerators", false);
    }

    public void InitializeGeneratorOptions(IGeneratorOptions options, DgColumn column, DgSettings settings, GeneralSettingsProperties propertiesScope)
    {
      ApplyGeneralSettings(options, column, settings, propertiesScope);
    }

    public string GetServerName(string connectionString)
    {
      MySqlConnectionStringBuilder connectionStringBuilder = new MySqlConnectionStringBuilder(connectionString);
      return connectionStringBuilder.Host;
    }

    public string GetSelectedObjectsText(IEnumerable<DgTable> selectedTables)
    {
      // Exactly one table selects the singular format, while zero or several select the plural
      // one, with the count filled in. The sequence is counted twice, so it is enumerated twice.
      return string.Format(CultureInfo.InvariantCulture, Enumerable.Count<DgTable>(selectedTables) == 1 ? DataGeneratorSR.TableToPopulate : DataGeneratorSR.TablesToPopulate, (object) Enumerable.Count<DgTable>(selectedTables));
    }

    public IEnumerable<string> GetDatabaseNames(IDataConnectionSupport connectionSupport, bool forceReload)
    {
      IDbObjectCache cache = _container.Resolve<IDbObjectCache>();
      // With forceReload the cached names for this connection are discarded first, so the
      // GetDatabaseNames call below rebuilds them.
      if (forceReload)
        cache.ResetDatabaseNamesCache(connectionSupport);

      return (IEnumerable<string>) _container.Resolve<IDbObjectCache>().GetDatabaseNames(connectionSupport);
    }

    public bool IsSystemDatabase(string database)
    {
      string[] strArray =
      {
        "information_schema",
        "mysql",
        "performance_schema",
        "sys",
        "cr_debug"
      };

      // Matching is ordinal and case-sensitive: "mysql" is a system database, but "MySQL" is not.
      return Enumerable.Contains<string>(strArray, database, (IEqualityComparer<string>) StringComparer.Ordinal);
    }

    public void InitializeSynchronizationOptions(IDataConnectionSupport connectionSupport, DgDataSynchronizationOptions options, Devart.Shell.IOptionGroup rootGroup)
    {
      // BulkInsert is left as configured when the server reports the SupportsBulkInsert property,
      // and forced to false otherwise.
      if (connectionSupport.ServerInformation.IsPropertySupported("SupportsBulkInsert"))
        return;
      options.SetValue("BulkInsert", (object) false);
    }

    public bool HasNotNullCheckConstraint(string columnName, IEnumerable<DbCheckConstraint> constraints)
    {
      return false;
    }

    public DbCheckConstraint[] GetCheckConstraints(string columnName, IEnumerable<DbCheckConstraint> constraints)
    {
      // Keeps each constraint whose column list has a column whose ValidName equals columnName,
      // ignoring case. Constraints with a null column list are skipped.
      IEnumerable<DbCheckConstraint> dbCheckConstraints = Enumerable.Where<DbCheckConstraint>(constraints, (constraint => 
      {
        if (constraint.Columns == null) return false;
        return Enumerable.Any<DbColumn>(Enumerable.ToList<DbColumn>(Enumerable.Cast<DbColumn>(constraint.Columns)), (c => string.Equals(((DbObject)c).ValidName, columnName, StringComparison.OrdinalIgnoreCase)));
      }));
      // The filter is lazy. RemoveCharsetIntroducers enumerates it once and edits the matching
      // constraints in place, and ToArray then enumerates it again. The edits land on the caller's
      // own DbCheckConstraint objects, since Where yields the same instances.
      RemoveCharsetIntroducers(dbCheckConstraints);
      return Enumerable.ToArray<DbCheckConstraint>(dbCheckConstraints);
    }

    /// <summary>
    /// Deletes each "_utf8mb3" introducer that is directly followed by a quoted literal from every
    /// constraint's Condition. Example: "c = _utf8mb3'a' or c = _utf8mb3'b'" loses both prefixes
    /// over two passes and becomes "c = 'a' or c = 'b'".
    /// </summary>
    private void RemoveCharsetIntroducers(IEnumerable<DbCheckConstraint> constraints)
    {
      if (constraints == null)
      {
        return;
      }
      string[] array = new string[] { "_utf8mb3" };
      foreach (DbCheckConstraint dbCheckConstraint in constraints)
      {
        for (int i = 0; i < array.Length; i++)
        {
          bool flag = false;
          do
          {
            // The lookahead needs a quote right after the introducer and a later quote, so
            // "_utf8mb3 'x'" with a space stays unchanged. Matching restarts after each removal
            // until nothing matches.
            string pattern = array[i] + "(?='.*')";
            Match match = Regex.Match(dbCheckConstraint.Condition, pattern);
            flag = match.Success;
            if (flag)
            {
              dbCheckConstraint.Condition = dbCheckConstraint.Condition.Remove(match.Index, array[i].Length);
            }
          }
          while (flag);
        }
      }
    }

    /// <summary>
    /// TINYINT with precision 1 or length 1 is renamed to BOOL on the passed object itself. The
    /// returned string is always empty.
    /// </summary>
    private string AdjustDataTypeName(DgColumnType columnType)
    {
      if (columnType.Name == "TINYINT" && (columnType.Precision == 1 || columnType.Length == 1))
      {
        columnType.Name = "BOOL";
      }
      return string.Empty;
    }

    private bool HasInsertTriggers(IDbTable table)
    {
      Devart.Guard.ArgumentNotNull(table, "table");
      // A null or empty trigger collection means there are no insert triggers.
      if (table.Triggers == null || ((ICollection)table.Triggers).Count == 0)
      {
        return false;
      }
      string text = "INSERT";
      // Each trigger is cast to MySqlTrigger. The test is a case-sensitive substring match of
      // "INSERT" in Event, and the first hit ends the search.
      foreach (MySqlTrigger mySqlTrigger in table.Triggers)
      {
        if (mySqlTrigger.Event != null && mySqlTrigger.Event.Contains(text))
        {
          return true;
        }
      }
      return false;
    }

    private bool IsUgtableBlobType(IDbColumnType type)
    {
      return false;
    }

    private CollationInfo FindCollationInfo(string collation)
    {
      // The comparison helper is taken from the comparison service's own container on the first
      // call and kept in the field for later calls.
      if (_compareHelper == null)
      {
        IIocContainer comparisonContainer = _container.Resolve<IComparisonService>().Container;
        _compareHelper = comparisonContainer.Resolve<CompareHelper>();
      }
      return _compareHelper.FindCollationInfo(collation);
    }

    private bool IsSupportedTable(DbTable table)
    {
      return table is MySqlTable;
    }

    private void ApplyGeneralSettings(IGeneratorOptions options, DgColumn column, DgSettings settings, GeneralSettingsProperties propertiesScope)
    {
      Devart.Guard.ArgumentNotNull(options, "options");
      Devart.Guard.ArgumentNotNull(column, "column");
      Devart.Guard.ArgumentNotNull(settings, "settings");
      // Each settings group is applied only when the options object implements the matching
      // interface and propertiesScope contains that flag.
      INullableOptions nullableOptions = options as INullableOptions;
      if (nullableOptions != null && (propertiesScope & GeneralSettingsProperties.Nulls) != GeneralSettingsProperties.None)
      {
        // Nullable columns take the user's null settings. For non-nullable columns nulls are
        // turned off, and NullProportion is left as it was.
        if (column.Nullable)
        {
          nullableOptions.AllowNulls = settings.AllowNulls;
          nullableOptions.NullProportion = settings.IncludeNullsPercent;
        }
        else
          nullableOptions.AllowNulls = false;
      }
      IEmptyStringOptions emptyStringOptions = options as IEmptyStringOptions;
      if (emptyStringOptions != null && (propertiesScope & GeneralSettingsProperties.EmptyString) != GeneralSettingsProperties.None)
      {
        emptyStringOptions.AllowEmptyStrings = settings.AllowEmptyString;
        emptyStringOptions.EmptyStringProportion = settings.IncludeEmptyStringPercent;
      }
      IUniqueableOptions uniqueableOptions = options as IUniqueableOptions;
      if (uniqueableOptions != null && (propertiesScope & GeneralSettingsProperties.Unique) != GeneralSettingsProperties.None)
      {
        // A unique column forces unique values whatever GenerateUniqueValues says.
        if (column.IsUnique)
          uniqueableOptions.Unique = true;
        else
          uniqueableOptions.Unique = settings.GenerateUniqueValues;
      }
      IValueDistributionOptions distributionOptions = options as IValueDistributionOptions;
      if (distributionOptions != null && (propertiesScope & GeneralSettingsProperties.ValueDistribution) != GeneralSettingsProperties.None)
      {
        // Sequential mode needs the options to implement IValueDistributionSequential. Without it,
        // the mode falls back to Random.
        if (settings.ValueDistributionMode == ValueDistributionMode.Sequential && !(options is IValueDistributionSequential))
          distributionOptions.ValueDistributionMode = ValueDistributionMode.Random;
        else
          distributionOptions.ValueDistributionMode = settings.ValueDistributionMode;
        // A zero seed counts as unset and is replaced with the column's DefaultSeed. Any other
        // seed is kept.
        if (distributionOptions.SeedValue == 0)
          distributionOptions.SeedValue = column.DefaultSeed;
      }
    }

    public bool OpenScriptInExternalEditor(DgDataSynchronizationOptions diagnostics, IMetadataProvider metadataProvider)
    {
      return false;
    }
  }
}

namespace Devart.SytaTor.DataGeneration.Oracle
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Linq;
	using Devart.Shell;
	using Devart.Shell.Common.OptionGroup;
	using Devart.Shell.Common.Utils;
	using Devart.SytaTor.Compare;
	using Devart.SytaTor.DataGeneration.Enums;
	using Devart.SytaTor.DataGeneration.Interfaces;
	using Devart.SytaTor.DbObjects;
	using Devart.SytaTor.DbObjects.Oracle;
	using OracleConnectionStringBuilder = Devart.Data.Oracle.OracleConnectionStringBuilder;
	using OracleDataGeneratorSR = Devart.SytaTor.Oracle.OracleDataGeneratorSR;
/// <summary>Represents a helper class that provides a set of methods.</summary>
///<remarks>Class OracleDgHelper provides a set of methods specific to the Oracle provider:
///<list type="Table">
///<item>
///<term>Create Data Generation Module Dgtable of Oracle</term>
///<description>The CreateTable method creates DataGeneration table for Oracle data table</description>
///</item>
///<item>
///<term>Create Data Generation Module DgColumn of Oracle</term>
///<description>The CreateColumn method creates DataGeneration column table for Oracle data column</description>
///</item>
///</list></remarks>
internal class OracleDgHelper : IDgHelper
{
	private readonly IIocContainer container;

	private CompareHelper compareHelper;

	private yrJN.DgOracleRegistrator oracleDgRegistrator;

	private readonly IDgColumnTypeHelper columnTypeHelper;

	public OracleDgHelper(IIocContainer c)
	{
		Guard.ArgumentNotNull(c, "container");
		this.container = c;
		this.columnTypeHelper = c.Resolve<IDgColumnTypeHelper>();
	}

	/// <summary>
	/// Creates DataGeneration table from Oracle table.
	/// </summary>
	/// <param name="table">Oracle table.</param>
	/// <returns>DataGeneration table.</returns>
	public DgTable CreateTable(IDbTable table)
	{
		Guard.ArgumentNotNull(table, "table");
		DbTable dbTable = (DbTable)table;
		DgTable dgTable = new DgTable(dbTable.Name, dbTable.FullName, dbTable.DatabaseName);
		List<DgColumn> columns = new List<DgColumn>();
		for (int i = 0; i < ((CollectionBase)dbTable.Columns).Count; i++)
		{
			DbColumn item = dbTable.Columns[i];
			columns.Add(CreateColumn(dgTable, item));
		}
		IDbColumnCollection[] uniqueIndices = ((IEnumerable)dbTable.Indexes).OfType<OracleIndex>().Where(index => ((DbIndex)index).Unique).Select(index => ((DbIndex)index).Columns).ToArray();
		dgTable.Initialize(columns, this.HasInsertTrigger(dbTable), uniqueIndices);
		dgTable.CanTruncate = dbTable.CanTruncate;
		dgTable.IsSupported = this.IsDbTable(dbTable);
		dgTable.DbObject = dbTable;
		return dgTable;
	}

	/// <summary>
	/// Creates DataGeneration column from Oracle column.
	/// </summary>
	/// <param name="table">Data generation table.</param>
	/// <param name="column">Oracle column.</param>
	/// <returns>DataGeneration column.</returns>
	public DgColumn CreateColumn(DgTable table, IDbColumn column)
	{
		DbColumn dbColumn = (DbColumn)column;
		CollationInfo collationInfo = null;
		if (!string.IsNullOrEmpty(dbColumn.Collation))
		{
			collationInfo = this.FindCollation(dbColumn.Collation);
		}
		OracleIdentityInfo identityInfo = ((OracleColumn)column).IdentityInfo;
		return new DgColumn(table, dbColumn, this.CanGenerateData(dbColumn.DataType, identityInfo), new bool?(this.IsTimestampColumn(dbColumn.DataType)), new bool?(false), new bool?(this.IsReadonly(dbColumn)), collationInfo);
	}

	public string GetCustomGeneratorsDirectory()
	{
		return RegUtils.GetDirectoryFromRegistry(string.Empty, "DataGenerators", false);
	}

	/// <summary>
	/// Initializes common generator options from the column and the DataGeneration settings.
	/// </summary>
	/// <param name="options">Options of Generator.</param>
	/// <param name="column">The column.</param>
	/// <param name="dgSettings">DataGeneration settings.</param>
	/// <param name="settings">The settings that are applied to the options.</param>
	public void InitializeGeneratorOptions(IGeneratorOptions options, DgColumn column, DgSettings dgSettings, GeneralSettingsProperties settings)
	{
		this.InitGeneratorOptions(options, column, dgSettings, settings);
	}

	public string GetServerName(string connectionString)
	{
		return new OracleConnectionStringBuilder(connectionString).Server;
	}

	public IEnumerable<string> GetDatabaseNames(IDataConnectionSupport connection, bool forceReload)
	{
		List<string> list = new List<string>();
		if (connection != null)
		{
			IDbObjectCache cache = this.container.Resolve<IDbObjectCache>();
			if (forceReload)
			{
				cache.ResetDatabaseNamesCache(connection);
			}
			foreach (string item in cache.GetDatabaseNames(connection))
			{
				if (IsVisibleObject(item))
				{
					list.Add(item);
				}
			}
			list.Sort();
		}
		return list;
	}

	public bool IsSystemDatabase(string databaseName)
	{
		return Constants.ExcludeSchemaList.Contains(databaseName, StringComparer.Ordinal);
	}

	/// <summary>
	/// Initializes synchronization options for given connection using given provider options if supported.
	/// </summary>
	/// <param name="connection">Connection for which synchronization options are initialized.</param>
	/// <param name="options">Target synchronization options to initialize.</param>
	/// <param name="providerDgOptions">Provider source options.</param>
	public void InitializeSynchronizationOptions(IDataConnectionSupport connection, DgDataSynchronizationOptions options, IOptionGroup providerDgOptions)
	{
		if (string.IsNullOrEmpty((string)((OptionGroup)options).GetValue("BackupPathName")))
		{
			((OptionGroup)options).SetValue("BackupPathName", providerDgOptions.GetValue<string>("BackupPathName"));
		}
	}

	public string GetSelectedObjectsText(IEnumerable<DgTable> tables)
	{
		HashSet<string> hashSet = new HashSet<string>();
		foreach (DgTable item in tables)
		{
			hashSet.Add(item.DatabaseName);
		}
		string arg = ((tables.Count() == 1) ? OracleDataGeneratorSR.SelectedObjectsTextTable : string.Format(OracleDataGeneratorSR.SelectedObjectsTextTables, tables.Count()));
		string arg2 = ((hashSet.Count == 1) ? OracleDataGeneratorSR.SelectedObjectsTextSchema : string.Format(OracleDataGeneratorSR.SelectedObjectsTextSchemas, hashSet.Count));
		return string.Format(OracleDataGeneratorSR.SelectedObjectsText, arg, arg2);
	}

	/// <summary>
	/// Checks whether the table contains NOT NULL check constraint for the column.
	/// </summary>
	/// <param name="columnName">The name of the column.</param>
	/// <param name="constraints">The collection of check constraints that belongs to the table.</param>
	/// <returns>True if the table contains NOT NULL check constraint for the column, otherwise False.</returns>
	public bool HasNotNullCheckConstraint(string columnName, IEnumerable<DbCheckConstraint> constraints)
	{
		return constraints.Cast<OracleCheckConstraint>().ToList().Any(delegate(OracleCheckConstraint constraint)
		{
			if (((DbCheckConstraint)constraint).Columns != null && constraint.Enabled)
			{
				IEnumerable<DbColumn> enumerable = ((IEnumerable)((DbCheckConstraint)constraint).Columns).Cast<DbColumn>().ToList();
				Func<DbColumn, bool> predicate = column => string.Equals(column.Name, columnName, StringComparison.OrdinalIgnoreCase);
				if (enumerable.Any(predicate))
				{
					return string.Equals(((DbCheckConstraint)constraint).Condition, string.Format("'{0}' IS NOT NULL", columnName)) || string.Equals(((DbCheckConstraint)constraint).Condition, string.Format("\"{0}\" IS NOT NULL", columnName));
				}
			}
			return false;
		});
	}

	/// <summary>
	/// Gets the check constraints, where the table contains column constraint which condition is different
	/// from « [columnName] IS NOT NULL »
	/// </summary>
	/// <param name="columnName">Name of the column.</param>
	/// <param name="constraints">The collection of check constraints that belongs to the table.</param>
	/// <returns>The collection of check constraints</returns>
	public DbCheckConstraint[] GetCheckConstraints(string columnName, IEnumerable<DbCheckConstraint> constraints)
	{
		return constraints.Cast<OracleCheckConstraint>().ToList().Where(delegate(OracleCheckConstraint constraint)
		{
			return ((DbCheckConstraint)constraint).Columns != null && constraint.Enabled && ((IEnumerable)((DbCheckConstraint)constraint).Columns).Cast<DbColumn>().ToList().Any(column => string.Equals(column.Name, columnName, StringComparison.OrdinalIgnoreCase)) && !string.Equals(((DbCheckConstraint)constraint).Condition, string.Format("'{0}' IS NOT NULL", columnName)) && !string.Equals(((DbCheckConstraint)constraint).Condition, string.Format("\"{0}\" IS NOT NULL", columnName));
		}).ToArray<DbCheckConstraint>();
	}

	public bool OpenScriptInExternalEditor(DgDataSynchronizationOptions options, IMetadataProvider metadataProvider)
	{
		return false;
	}

	private bool CanGenerateData(DbDataType columnType, OracleIdentityInfo identityInfo)
	{
		if (identityInfo != null && identityInfo.GenerationType == OracleIdentityGenerationType.Always)
		{
			return false;
		}
		bool flag = true;
		DgColumnType dgColumnType = new DgColumnType(columnType);
		if (this.columnTypeHelper.IsNumeric(dgColumnType))
		{
			flag = yrJN.OracleNumericHelper.CanGenerateFor(dgColumnType);
		}
		if (this.oracleDgRegistrator == null)
		{
			this.oracleDgRegistrator = (yrJN.DgOracleRegistrator)this.container.Resolve<IDgRegistrator>();
		}
		return flag && this.oracleDgRegistrator.HasRegisteredGenerators(dgColumnType);
	}

	private static bool IsVisibleObject(string schema)
	{
		return true;
	}

	private bool IsTimestampColumn(IDbColumnType columnType)
	{
		return false;
	}

	private bool IsReadonly(IDbColumn column)
	{
		return false;
	}

	private bool HasInsertTrigger(IDbTable table)
	{
		Guard.ArgumentNotNull(table, "table");
		if (table.Triggers == null || ((ICollection)table.Triggers).Count == 0)
		{
			return false;
		}
		string text = "INSERT";
		foreach (OracleTrigger trigger in (IEnumerable)table.Triggers)
		{
			if (trigger.Event != null && trigger.Event.Contains(text))
			{
				return true;
			}
		}
		return false;
	}

	private CollationInfo FindCollation(string collation)
	{
		if (this.compareHelper == null)
		{
			IIocContainer container = this.container.Resolve<IComparisonService>().Container;
			this.compareHelper = container.Resolve<CompareHelper>();
		}
		return this.compareHelper.FindCollationInfo(collation);
	}

	private bool IsDbTable(DbTable table)
	{
		return !string.Equals(((OracleTable)table).TableType, "TableTypeXml");
	}

	private void InitGeneratorOptions(IGeneratorOptions options, DgColumn column, DgSettings dgSettings, GeneralSettingsProperties settings)
	{
		Guard.ArgumentNotNull(options, "options");
		Guard.ArgumentNotNull(column, "column");
		Guard.ArgumentNotNull(dgSettings, "settings");
		if (options is INullableOptions val && (settings & GeneralSettingsProperties.AllowNulls) != 0)
		{
			if (column.Nullable)
			{
				val.AllowNulls = dgSettings.AllowNulls;
				val.NullProportion = dgSettings.IncludeNullsPercent;
			}
			else
			{
				val.AllowNulls = false;
			}
		}
		if (options is IEmptyStringOptions val2 && (settings & GeneralSettingsProperties.AllowEmptyString) != 0)
		{
			val2.AllowEmptyStrings = dgSettings.AllowEmptyString;
			val2.EmptyStringProportion = dgSettings.IncludeEmptyStringPercent;
		}
		if (options is IUniqueableOptions val3 && (settings & GeneralSettingsProperties.GenerateUniqueValues) != 0)
		{
			if (column.IsUnique)
			{
				val3.Unique = true;
			}
			else
			{
				val3.Unique = dgSettings.GenerateUniqueValues;
			}
		}
		if (options is IValueDistributionOptions val4 && (settings & GeneralSettingsProperties.ValueDistributionMode) != 0)
		{
			if (dgSettings.ValueDistributionMode == ValueDistributionMode.Sequential && !(options is IIncrementOptions))
			{
				val4.ValueDistributionMode = ValueDistributionMode.Random;
			}
			else
			{
				val4.ValueDistributionMode = dgSettings.ValueDistributionMode;
			}
			if (val4.SeedValue == 0)
			{
				val4.SeedValue = column.DefaultSeed;
			}
		}
	}
}
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Devart.Shell;
using Devart.SytaTor.Compare;
using Devart.SytaTor.DataGeneration.Enums;
using Devart.SytaTor.DataGeneration.Generators;
using Devart.SytaTor.DataGeneration.Generators.Defaults;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;
using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.DataGeneration
{
  public class DataPopulationEngine
  {
    private readonly IIocContainer container;
    private readonly Random random = new Random();

    public DataPopulationEngine(IIocContainer container)
    {
      Devart.Guard.ArgumentNotNull(container, "container");
      this.container = container;
    }

    public bool DeleteDataBeforePopulation { get; set; }

    public TextWriter ScriptWriter { get; set; }

    public event EventHandler<OutputMessageEventArgs> Output;

    public int Populate(IEnumerable<DgTable> tables, int rowsCount, DgSettings settings, DgDataSynchronizationOptions options)
    {
      List<DgTable> ordered = OrderByForeignKeys(tables.ToList());
      IDgRegistrator registrator = container.Resolve<IDgRegistrator>();
      IDgHelper helper = container.Resolve<IDgHelper>();
      IDataDirectSynchronizationStrategy strategy = container.Resolve<IDataDirectSynchronizationStrategy>(container);
      strategy.Options = options;
      strategy.TargetConnectionSupport = settings.ConnectionSupport;
      strategy.TargetSchema = settings.DatabaseName;
      strategy.Initialize(null);
      strategy.Output += Output;
      bool direct = options.SynchronizeType == SynchronizeType.Direct;
      Dictionary<string, List<object>> generatedValues = new Dictionary<string, List<object>>(StringComparer.OrdinalIgnoreCase);
      int total = 0;
      try
      {
        strategy.ScriptBuilder.ScriptWriter = ScriptWriter;
        strategy.GenerateScriptHeader(null);
        strategy.ExecuteBeforeSynchronization();
        if (DeleteDataBeforePopulation)
        {
          List<DgTable> childrenFirst = Enumerable.Reverse(ordered).ToList();
          container.Resolve<DataSynchronizationStrategyDecorator>(strategy, childrenFirst, container.Resolve<IDmlGenerator>()).DeleteData();
        }
        foreach (DgTable table in ordered)
        {
          List<DgColumn> columns = table.DataGenerationColumns.Where(c => !c.IsAutoIncrement).ToList();
          Func<object>[] sources = columns.Select(c => CreateSource(table, c, rowsCount, settings, registrator, helper, direct, generatedValues)).ToArray();
          List<object[]> rows = new List<object[]>(rowsCount);
          for (int row = 0; row < rowsCount; row++)
            rows.Add(sources.Select(s => s()).ToArray());
          for (int index = 0; index < columns.Count; index++)
            generatedValues[table.Name + "." + columns[index].Name] = rows.Select(r => r[index]).ToList();
          strategy.ProcessInserts(QualifiedName(settings, table.Name), new DgComparisonObject(table.Name, columns.Select(c => c.Name).ToList()), new GeneratedRecordsCache(rows), null, null);
          total += rows.Count;
        }
        strategy.ExecuteAfterSynchronization();
        strategy.OutputFinishMessage(true, total, 0);
      }
      finally
      {
        strategy.Deinitialize();
      }
      return total;
    }

    private Func<object> CreateSource(DgTable table, DgColumn column, int rowsCount, DgSettings settings, IDgRegistrator registrator, IDgHelper helper, bool direct, Dictionary<string, List<object>> generatedValues)
    {
      GeneratorInfo info = column.GeneratorInfo ?? registrator.GetGeneratorInfo(column);
      IGeneratorOptions options = column.Options ?? registrator.CreateOptions(info, column, settings);
      GeneratorOptions generatorOptions = options as GeneratorOptions;
      if (generatorOptions != null)
        generatorOptions.RowsCountToGenerate = rowsCount;
      helper.InitializeGeneratorOptions(options, column, settings, GeneralSettingsProperties.Nulls | GeneralSettingsProperties.Unique | GeneralSettingsProperties.ValueDistribution);
      object generator = registrator.CreateGenerator(info, options);
      System.Reflection.MethodInfo generate = generator.GetType().GetMethod("Generate");
      IDgDatabaseValueConverter converter = container.IsRegistered<IDgDatabaseValueConverter>() ? container.Resolve<IDgDatabaseValueConverter>() : null;
      Func<object> next = () =>
      {
        object value = generate.Invoke(generator, new object[] { null }), converted;
        return converter != null && converter.ConvertToProdiderType(column.DataType, value, out converted) ? converted : value;
      };

      DbTable dbTable = table.DbObject as DbTable;
      DbForeignKey key = dbTable == null ? null : dbTable.Constraints.OfType<DbForeignKey>().FirstOrDefault(k => k.Columns.Count == 1 && string.Equals(k.Columns[0], column.Name, StringComparison.OrdinalIgnoreCase));
      if (key == null)
        return next;
      List<object> parentValues = TableValuesGenerator.ReadColumnValues(settings.ConnectionSupport, key.ReferencedDatabaseName ?? settings.DatabaseName, key.ReferencedTableName, key.ReferencedColumns[0]);
      List<object> generated;
      if (!direct && generatedValues.TryGetValue(key.ReferencedTableName + "." + key.ReferencedColumns[0], out generated))
        parentValues = (DeleteDataBeforePopulation ? Enumerable.Empty<object>() : parentValues).Concat(generated.Where(v => v != null && !(v is DBNull))).Distinct().ToList();
      if (parentValues.Count == 0)
        throw new InvalidOperationException(string.Format("The table {0} referenced by {1}.{2} has no rows.", key.ReferencedTableName, table.Name, column.Name));
      return () =>
      {
        object value = next();
        return value is DBNull && column.Nullable ? value : parentValues[random.Next(parentValues.Count)];
      };
    }

    private string QualifiedName(DgSettings settings, string name)
    {
      ISchemaObjectNameConverter converter = container.Resolve<ISchemaObjectNameConverter>();
      return string.IsNullOrEmpty(settings.DatabaseName) ? converter.QuoteName(name) : converter.QuoteName(settings.DatabaseName) + "." + converter.QuoteName(name);
    }

    private static List<DgTable> OrderByForeignKeys(List<DgTable> tables)
    {
      List<DgTable> result = new List<DgTable>();
      HashSet<DgTable> visiting = new HashSet<DgTable>();
      Action<DgTable> visit = null;
      visit = table =>
      {
        if (result.Contains(table) || !visiting.Add(table))
          return;
        DbTable dbTable = table.DbObject as DbTable;
        if (dbTable != null)
        {
          foreach (DbForeignKey key in dbTable.Constraints.OfType<DbForeignKey>())
          {
            DgTable parent = tables.FirstOrDefault(t => string.Equals(t.Name, key.ReferencedTableName, StringComparison.OrdinalIgnoreCase));
            if (parent != null && parent != table)
              visit(parent);
          }
        }
        result.Add(table);
      };
      foreach (DgTable table in tables)
        visit(table);
      return result;
    }
  }
}

using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Devart.Data.MySql;
using Devart.Shell;
using Devart.Shell.Integration.Interfaces;
using Devart.Shell.LanguageService;
using Devart.Shell.Studio;
using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.SytaTor.DataGeneration;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.Repository;
using Xunit;
using static Tests.DataGeneration.TestMySql;

namespace Tests.DataGeneration
{
  public class MySqlPopulationTests : IDisposable
  {
    private const string Database = "sytator_dg_populate";

    private readonly string connectionString;

    public MySqlPopulationTests()
    {
      connectionString = TestMySql.ConnectionString;
      Execute(
        "DROP DATABASE IF EXISTS " + Database,
        "CREATE DATABASE " + Database,
        "CREATE TABLE " + Database + ".customers (id INT NOT NULL AUTO_INCREMENT PRIMARY KEY, age SMALLINT UNSIGNED NOT NULL, " +
        "balance DECIMAL(10,2) NOT NULL, created DATETIME NOT NULL, name VARCHAR(50) NOT NULL, code VARCHAR(20) NOT NULL UNIQUE, " +
        "tags SET('a','b','c') NULL, note VARCHAR(200) NULL, status ENUM('new','active','gone') NOT NULL) ENGINE=InnoDB",
        "CREATE TABLE " + Database + ".orders (id INT NOT NULL AUTO_INCREMENT PRIMARY KEY, customer_id INT NOT NULL, amount INT NOT NULL, " +
        "CONSTRAINT fk_orders_customers FOREIGN KEY (customer_id) REFERENCES customers (id)) ENGINE=InnoDB");
    }

    public void Dispose()
    {
      Execute("DROP DATABASE IF EXISTS " + Database);
    }

    [Fact]
    public void TheMySqlModuleIsAttachedAndItsServicesResolveFromTheProviderContainer()
    {
      TestHost.Run(() =>
      {
        IEnumerable<IModuleBase> modules = (IEnumerable<IModuleBase>)typeof(StudioShell).GetField("modules", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(StudioShell.Current);
        DgModule module = modules.OfType<Devart.SytaTor.DataGeneration.MySql.Module>().Single();
        Assert.True(module.IsAttached);
        Assert.Equal(Devart.SytaTor.Constants.MySqlProviderId, module.ProviderId);

        IIocContainer container = ServiceManager.GetContainer(Devart.SytaTor.Constants.MySqlProviderId);
        Assert.NotNull(container);
        Assert.IsType<global::DataGeneration.Support.MySqlDgHelper>(container.Resolve<IDgHelper>());
        Assert.IsType<Devart.SytaTor.DataGeneration.MySql.MySqlDataGeneratorRegistrator>(container.Resolve<IDgRegistrator>());
        Assert.IsType<global::DataGeneration.Support.ColumnTypeHelper>(container.Resolve<IDgColumnTypeHelper>());
        Assert.IsType<global::DataGeneration.Support.GeometryPreviewConverter>(container.Resolve<IDgPreviewValueConverter>());
        Assert.IsType<global::DataGeneration.Support.DgUiHelper>(container.Resolve<IDgUiHelper>());
        Assert.IsType<global::DataGeneration.Support.ColumnReaderProvider>(container.Resolve<IServerReaderProvider>("DataGenerationReaderProvider"));
        Assert.Equal("MySqlDataGenerationSync", container.Resolve<DgDataSynchronizationOptions>().OptionsId);
        Assert.NotNull(container.Resolve<ITokenSourceProvider>());
        Assert.NotNull(container.Resolve<ISchemaObjectNameConverter>());
        Assert.NotNull(container.Resolve<IDbObjectCache>());

        IDataDirectSynchronizationStrategy strategy = container.Resolve<IDataDirectSynchronizationStrategy>(container);
        Assert.Equal("DataDirectSynchronizationStrategyWrapper", strategy.GetType().Name);
        DataSynchronizationStrategyDecorator decorator = container.Resolve<DataSynchronizationStrategyDecorator>(strategy, new List<DgTable>(), container.Resolve<IDmlGenerator>());
        Assert.IsType<MySqlDataSynchronizationStrategyDecorator>(decorator);
      });
    }

    [Fact]
    public void PopulationInsertsNRowsPerTableRespectingTypesUniquenessNullsAndForeignKeys()
    {
      const int rows = 150;
      string script = null;
      TestHost.Run(() =>
      {
        IIocContainer container = ServiceManager.GetContainer(Devart.SytaTor.Constants.MySqlProviderId);
        TestConnectionSupport connection = new TestConnectionSupport(connectionString);
        List<DgTable> tables = container.Resolve<IDbObjectCache>().GetManager(connection).GetTables(Database)
          .Select(t => container.Resolve<IDgHelper>().CreateTable(t)).OrderByDescending(t => t.Name).ToList();
        DgSettings settings = new DgSettings { AllowNulls = true, IncludeNullsPercent = 30, ConnectionSupport = connection, DatabaseName = Database };
        DgDataSynchronizationOptions options = container.Resolve<DgDataSynchronizationOptions>();
        options.SetValue("BulkInsert", true);
        options.SetValue("BulkMaxSize", 2000);
        options.SetValue("UseCommitMode", true);
        options.SetValue("CommitPageLength", 40);

        Execute("INSERT INTO " + Database + ".customers (age, balance, created, name, code) VALUES (1, 1, NOW(), 'x', 'old')",
          "INSERT INTO " + Database + ".orders (customer_id, amount) SELECT id, 1 FROM " + Database + ".customers");
        DataPopulationEngine engine = new DataPopulationEngine(container) { DeleteDataBeforePopulation = true, ScriptWriter = new StringWriter() };
        Assert.Equal(2 * rows, engine.Populate(tables, rows, settings, options));
        script = engine.ScriptWriter.ToString();
      });

      Assert.Contains("DELETE FROM orders;", script);
      Assert.True(script.IndexOf("DELETE FROM orders", StringComparison.Ordinal) < script.IndexOf("DELETE FROM customers", StringComparison.Ordinal));
      Assert.True(script.IndexOf("INSERT INTO `" + Database + "`.`customers`", StringComparison.Ordinal) < script.IndexOf("INSERT INTO `" + Database + "`.`orders`", StringComparison.Ordinal));
      Assert.Contains("COMMIT;", script);
      Assert.Contains("),\n  (", script);

      List<object[]> customers = Query("SELECT id, age, balance, created, name, code, tags, note, status FROM " + Database + ".customers");
      List<object[]> orders = Query("SELECT customer_id, amount FROM " + Database + ".orders");
      Assert.Equal(rows, customers.Count);
      Assert.Equal(rows, orders.Count);
      Assert.DoesNotContain(customers, c => (string)c[5] == "old");
      Assert.Equal(rows, customers.Select(c => c[5]).Distinct().Count());
      Assert.All(customers, c => Assert.InRange(Convert.ToInt32(c[1]), 0, 65535));
      Assert.All(customers, c => Assert.True(Math.Abs(Convert.ToDecimal(c[2])) < 100000000m));
      Assert.All(customers, c => Assert.False(c[4] is DBNull));
      Assert.All(customers, c => Assert.InRange(((string)c[4]).Length, 0, 50));
      Assert.Contains(customers, c => c[7] is DBNull);
      Assert.Contains(customers, c => !(c[7] is DBNull));
      Assert.Contains(customers, c => c[6] is DBNull);
      Assert.All(customers.Where(c => !(c[6] is DBNull)), c => Assert.All(((string)c[6]).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries), t => Assert.Contains(t, new[] { "a", "b", "c" })));
      Assert.All(customers, c => Assert.Contains((string)c[8], new[] { "new", "active", "gone" }));
      HashSet<int> ids = new HashSet<int>(customers.Select(c => Convert.ToInt32(c[0])));
      Assert.All(orders, o => Assert.Contains(Convert.ToInt32(o[0]), ids));
      Assert.True(orders.Select(o => o[0]).Distinct().Count() > 1);
    }

    [Fact]
    public void ScriptThatDeletesDataFirstReferencesOnlyTheParentRowsItInserts()
    {
      Execute("CREATE TABLE " + Database + ".regions (code INT NOT NULL PRIMARY KEY) ENGINE=InnoDB",
        "CREATE TABLE " + Database + ".shops (id INT NOT NULL AUTO_INCREMENT PRIMARY KEY, region_code INT NOT NULL, " +
        "CONSTRAINT fk_shops_regions FOREIGN KEY (region_code) REFERENCES regions (code)) ENGINE=InnoDB",
        "INSERT INTO " + Database + ".regions (code) VALUES " + string.Join(", ", Enumerable.Range(100000, 200).Select(i => "(" + i + ")")));
      string script = null;
      TestHost.Run(() =>
      {
        IIocContainer container = ServiceManager.GetContainer(Devart.SytaTor.Constants.MySqlProviderId);
        TestConnectionSupport connection = new TestConnectionSupport(connectionString);
        List<DgTable> tables = container.Resolve<IDbObjectCache>().GetManager(connection).GetTables(Database).Where(t => t.Name == "regions" || t.Name == "shops")
          .Select(t => container.Resolve<IDgHelper>().CreateTable(t)).ToList();
        DgDataSynchronizationOptions options = container.Resolve<DgDataSynchronizationOptions>();
        options.SynchronizeType = SynchronizeType.File;
        DataPopulationEngine engine = new DataPopulationEngine(container) { DeleteDataBeforePopulation = true, ScriptWriter = new StringWriter() };
        engine.Populate(tables, 10, new DgSettings { ConnectionSupport = connection, DatabaseName = Database }, options);
        script = engine.ScriptWriter.ToString();
      });

      Execute(script);
      Assert.Equal(10, Query("SELECT code FROM " + Database + ".regions").Count);
      Assert.Empty(Query("SELECT region_code FROM " + Database + ".shops WHERE region_code NOT IN (SELECT code FROM " + Database + ".regions)"));
    }
  }
}

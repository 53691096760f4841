using System;
using System.Collections.Generic;
using System.Linq;
using DataGeneration.Support;
using Devart.Data.MySql;
using Devart.Shell;
using Devart.Shell.LanguageService;
using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.SytaTor.DataGeneration;
using Devart.SytaTor.DataGeneration.Enums;
using Devart.SytaTor.DataGeneration.Generators;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.MySql;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.DbObjects.MySql;
using Devart.SytaTor.MySql;
using Xunit;
using static Tests.DataGeneration.TestMySql;

namespace Tests.DataGeneration
{
  public class MySqlDgModelTests : IDisposable
  {
    private const string Database = "sytator_dg_test";

    public class TestComparisonService : IComparisonService
    {
      public IIocContainer Container => ServiceManager.GetContainer(Devart.SytaTor.Constants.MySqlProviderId);
    }

    private readonly string connectionString;
    private readonly IIocContainer container;
    private readonly TestConnectionSupport connectionSupport;

    public MySqlDgModelTests()
    {
      connectionString = TestMySql.ConnectionString;

      IocContainer root = new IocContainer();
      root.SetDefaultNativeContainer();
      IIocContainerBuilder mySql = root.CreateContainer(Devart.SytaTor.Constants.MySqlProviderId);
      mySql.RegisterSingletone(typeof(MySqlTokenSourceProvider), typeof(ITokenSourceProvider));
      mySql.RegisterSingletone(typeof(MySqlSchemaObjectNameConverter), typeof(ISchemaObjectNameConverter));
      mySql.RegisterSingletone(typeof(ColumnTypeHelper), typeof(IDgColumnTypeHelper));
      mySql.RegisterSingletone(typeof(MySqlDbObjectCache), typeof(IDbObjectCache));
      mySql.RegisterSingletone(typeof(CompareHelper), typeof(CompareHelper));
      mySql.RegisterSingletone(typeof(TestComparisonService), typeof(IComparisonService));
      mySql.RegisterSingletone(typeof(MySqlDataGeneratorRegistrator), typeof(IDgRegistrator));
      ServiceManager.RegisterService<IIocContainer>(root);
      container = ServiceManager.GetContainer(Devart.SytaTor.Constants.MySqlProviderId);
      connectionSupport = new TestConnectionSupport(connectionString);

      Execute(
        "DROP DATABASE IF EXISTS " + Database,
        "CREATE DATABASE " + Database,
        "CREATE TABLE " + Database + ".customers (id INT NOT NULL AUTO_INCREMENT PRIMARY KEY, age SMALLINT UNSIGNED NOT NULL, " +
        "stock MEDIUMINT UNSIGNED NOT NULL, balance DECIMAL(10,2) NOT NULL, born DATE NULL, created DATETIME NOT NULL, " +
        "name VARCHAR(50) CHARACTER SET utf8mb4 COLLATE utf8mb4_bin NOT NULL, code VARCHAR(20) NOT NULL UNIQUE, " +
        "status ENUM('new','active','gone') NOT NULL, tags SET('a','b') NULL, note VARCHAR(200) NULL) ENGINE=InnoDB",
        "CREATE TABLE " + Database + ".orders (id INT NOT NULL AUTO_INCREMENT PRIMARY KEY, customer_id INT NOT NULL, " +
        "CONSTRAINT fk_orders_customers FOREIGN KEY (customer_id) REFERENCES customers (id)) ENGINE=InnoDB",
        "CREATE TRIGGER " + Database + ".orders_bi BEFORE INSERT ON " + Database + ".orders FOR EACH ROW SET NEW.customer_id = NEW.customer_id");
    }

    public void Dispose()
    {
      if (!string.IsNullOrEmpty(connectionString))
        Execute("DROP DATABASE IF EXISTS " + Database);
      ServiceManager.UnloadAllServices(true);
    }

    private MySqlDgHelper Helper => new MySqlDgHelper(container);

    private IDgRegistrator Registrator => container.Resolve<IDgRegistrator>();

    private Dictionary<string, DgTable> ReadTables()
    {
      IList<DbTable> tables = container.Resolve<IDbObjectCache>().GetManager(connectionSupport).GetTables(Database);
      MySqlDgHelper helper = Helper;
      return tables.Select(t => helper.CreateTable(t)).ToDictionary(t => t.Name);
    }

    private static DgColumn Column(DgTable table, string name) => table.Columns.Single(c => c.Name == name);

    private string GeneratorOf(DgColumn column) => Registrator.GetGeneratorInfo(column)?.GeneratorType.Name;

    private List<object> Generate(DgColumn column, DgSettings settings, int count)
    {
      GeneratorInfo info = Registrator.GetGeneratorInfo(column);
      IGeneratorOptions options = Registrator.CreateOptions(info, column, settings);
      Helper.InitializeGeneratorOptions(options, column, settings, GeneralSettingsProperties.Nulls | GeneralSettingsProperties.Unique | GeneralSettingsProperties.ValueDistribution);
      object generator = Registrator.CreateGenerator(info, options);
      var generate = generator.GetType().GetMethod("Generate");
      return Enumerable.Range(0, count).Select(i => generate.Invoke(generator, new object[] { null })).ToList();
    }

    [Fact]
    public void LiveTablesBecomeDgTablesWithAGeneratorPerColumnByTheRegistratorsRules()
    {
      Dictionary<string, DgTable> tables = ReadTables();
      DgTable customers = tables["customers"];
      DgTable orders = tables["orders"];

      Assert.Equal(Database, customers.DatabaseName);
      Assert.True(customers.IsSupported);
      Assert.False(customers.HasInsertTrigger);
      Assert.True(orders.HasInsertTrigger);
      Assert.True(Column(customers, "id").IsAutoIncrement);
      Assert.True(Column(customers, "id").IsUnique);
      Assert.True(Column(customers, "code").IsUnique);
      Assert.False(Column(customers, "name").IsUnique);
      Assert.True(Column(customers, "note").Nullable);
      Assert.False(Column(customers, "name").Nullable);
      Assert.Equal("utf8mb4", Column(customers, "name").Collation.Charset);
      Assert.True(Column(customers, "name").Collation.CaseSensitive);

      Assert.Equal("MySqlIntegerGenerator", GeneratorOf(Column(customers, "id")));
      Assert.Equal("MySqlUnsignedSmallIntegerGenerator", GeneratorOf(Column(customers, "age")));
      Assert.Equal("MySqlUnsignedMediumIntegerGenerator", GeneratorOf(Column(customers, "stock")));
      Assert.Equal("MySqlDecimalGenerator", GeneratorOf(Column(customers, "balance")));
      Assert.Equal("MySqlDateGenerator", GeneratorOf(Column(customers, "born")));
      Assert.Equal("MySqlDateTimeGenerator", GeneratorOf(Column(customers, "created")));
      Assert.Equal("MySqlStringRegularExpressionGenerator", GeneratorOf(Column(customers, "name")));
      Assert.Equal("MySqlStringRegularExpressionGenerator", GeneratorOf(Column(customers, "note")));
      Assert.Equal("MySqlVarcharGenerator", Registrator.GetGeneratorInfo(Column(customers, "note"), "MySqlVarcharGenerator").GeneratorType.Name);
      Assert.Equal("MySqlSetGenerator", GeneratorOf(Column(customers, "tags")));
      Assert.Equal("MySqlIntegerGenerator", GeneratorOf(Column(orders, "customer_id")));

      Assert.Equal("MySqlRegularExpressionGenerator", GeneratorOf(Column(customers, "status")));
      Assert.True(Column(customers, "status").Supported);
      Assert.Equal(11, customers.DataGenerationColumns.Count());

      Assert.Equal("MySqlShuffledTextGenerator", Registrator.GetGeneratorInfo(Column(customers, "note"), "MySqlShuffledTextGenerator").GeneratorType.Name);
    }

    [Fact]
    public void ChosenGeneratorsGiveValuesValidForTheirColumns()
    {
      DgTable customers = ReadTables()["customers"];
      DgSettings settings = new DgSettings { AllowNulls = true, IncludeNullsPercent = 50, ConnectionSupport = connectionSupport, DatabaseName = Database };

      foreach (DgColumn column in customers.DataGenerationColumns)
      {
        List<object> values = Generate(column, settings, 40);
        if (column.Nullable)
          Assert.Contains(values, v => v is DBNull);
        else
          Assert.DoesNotContain(values, v => v is DBNull);
        if (column.IsUnique)
          Assert.Equal(values.Count, values.Distinct().Count());

        List<object> notNull = values.Where(v => !(v is DBNull)).ToList();
        switch (column.Name)
        {
          case "id":
            Assert.All(notNull, v => Assert.InRange((int)v, 1, 9999999));
            break;
          case "age":
            Assert.All(notNull, v => Assert.IsType<ushort>(v));
            break;
          case "stock":
            Assert.All(notNull, v => Assert.InRange((int)v, 0, 16777215));
            Assert.Contains(notNull, v => (int)v > 8388607);
            break;
          case "balance":
            Assert.All(notNull, v => Assert.True(Math.Abs((decimal)v) < 100000000m && decimal.Round((decimal)v, 2) == (decimal)v));
            break;
          case "born":
          case "created":
            Assert.All(notNull, v => Assert.InRange(Convert.ToDateTime(v), new DateTime(1000, 1, 1), new DateTime(9999, 12, 31, 23, 59, 59)));
            break;
          case "name":
          case "code":
          case "note":
            Assert.All(notNull, v => Assert.InRange(((string)v).Length, 0, column.DataType.Length));
            break;
          case "status":
            Assert.All(notNull, v => Assert.Contains((string)v, new[] { "new", "active", "gone" }));
            Assert.Equal(3, notNull.Distinct().Count());
            break;
          case "tags":
            Assert.All(notNull, v => Assert.Subset(new HashSet<string> { "a", "b" }, new HashSet<string>(((string)v).Split(','))));
            break;
          default:
            throw new InvalidOperationException(column.Name);
        }
      }
    }

    [Fact]
    public void HelperListsDatabasesReadsTheHostAndStripsCharsetIntroducers()
    {
      MySqlDgHelper helper = Helper;
      List<string> databases = helper.GetDatabaseNames(connectionSupport, true).ToList();
      Assert.Contains(Database, databases);
      Assert.True(helper.IsSystemDatabase("information_schema"));
      Assert.True(helper.IsSystemDatabase("mysql"));
      Assert.False(helper.IsSystemDatabase(Database));
      Assert.Equal("127.0.0.1", helper.GetServerName("Host=127.0.0.1;Port=3306;User Id=u"));

      DbTable customers = container.Resolve<IDbObjectCache>().GetManager(connectionSupport).GetTables(Database).Single(t => t.Name == "customers");
      DbCheckConstraint check = new DbCheckConstraint { Name = "chk_name", Condition = "`name` <> _utf8mb3'x' and `code` <> _utf8mb3'y'" };
      check.Columns.Add(customers.Columns.Cast<DbColumn>().Single(c => c.Name == "name"));
      DbCheckConstraint other = new DbCheckConstraint { Name = "chk_code", Condition = "`code` <> ''" };
      other.Columns.Add(customers.Columns.Cast<DbColumn>().Single(c => c.Name == "code"));

      DbCheckConstraint[] found = helper.GetCheckConstraints("NAME", new[] { check, other });
      Assert.Equal(new[] { "chk_name" }, found.Select(c => c.Name));
      Assert.Equal("`name` <> 'x' and `code` <> 'y'", found[0].Condition);
    }
  }
}

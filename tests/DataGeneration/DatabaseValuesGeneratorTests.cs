using System;
using System.Collections.Generic;
using System.Linq;
using Devart.Data.MySql;
using Devart.Shell;
using Devart.SytaTor;
using Devart.SytaTor.DataGeneration;
using Devart.SytaTor.DataGeneration.Enums;
using Devart.SytaTor.DataGeneration.Generators.MySql;
using Devart.SytaTor.DataGeneration.MySql;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Devart.SytaTor.DataGeneration.Options;
using Devart.SytaTor.DataGeneration.Validate;
using Devart.SytaTor.MySql;
using Xunit;
using static Tests.DataGeneration.TestMySql;

namespace Tests.DataGeneration
{
  public class DatabaseValuesGeneratorTests : IDisposable
  {
    private const string Database = "sytator_dg_values";

    private class TableOptions : MySqlDatabaseTableValuesGeneratorOptions
    {
      public List<ValidationSummary> Validate()
      {
        return GetValidateSummaries();
      }
    }

    private readonly string connectionString;

    public DatabaseValuesGeneratorTests()
    {
      connectionString = TestMySql.ConnectionString;

      IocContainer root = new IocContainer();
      root.SetDefaultNativeContainer();
      new MySqlProviderIocRegistration().Register(root);
      new IocModuleRegistration().Register(root.CreateContainer(Devart.SytaTor.Constants.MySqlProviderId));
      ServiceManager.RegisterService<IIocContainer>(root);

      Execute(
        "DROP DATABASE IF EXISTS " + Database,
        "CREATE DATABASE " + Database,
        "CREATE TABLE " + Database + ".colors (id INT NOT NULL PRIMARY KEY, name VARCHAR(20) NULL)",
        "INSERT INTO " + Database + ".colors VALUES (1, 'red'), (2, 'green'), (3, 'blue'), (4, NULL), (5, 'red')");
    }

    public void Dispose()
    {
      Execute("DROP DATABASE IF EXISTS " + Database);
      ServiceManager.UnloadAllServices(true);
    }

    [Fact]
    public void TableValuesAreDrawnFromTheTableColumn()
    {
      var connection = new TestConnectionSupport(connectionString);
      var random = new MySqlTableValuesGenerator(new MySqlDatabaseTableValuesGeneratorOptions { ConnectionSupport = connection, DatabaseName = Database, TableName = "colors", ColumnName = "name", SeedValue = 7 });
      var sequential = new MySqlTableValuesGenerator(new MySqlDatabaseTableValuesGeneratorOptions { ConnectionSupport = connection, DatabaseName = Database, TableName = "colors", ColumnName = "name", ValueDistributionMode = ValueDistributionMode.Sequential });
      var unique = new MySqlTableValuesGenerator(new MySqlDatabaseTableValuesGeneratorOptions { ConnectionSupport = connection, DatabaseName = Database, TableName = "colors", ColumnName = "name", Unique = true });

      List<object> values = Enumerable.Range(0, 100).Select(i => random.Generate(null)).ToList();

      Assert.Equal(new[] { "blue", "green", "red" }, values.Cast<string>().Distinct().OrderBy(v => v));
      Assert.Equal(new object[] { "blue", "green", "red", "blue" }, Enumerable.Range(0, 4).Select(i => sequential.Generate(null)));
      Assert.Equal(new[] { "blue", "green", "red" }, Enumerable.Range(0, 3).Select(i => (string)unique.Generate(null)).OrderBy(v => v));
      Assert.Throws<InvalidOperationException>(() => unique.Generate(null));
    }

    [Fact]
    public void QueryValuesAreTheFirstColumnOfTheQuery()
    {
      var generator = new MySqlQueryValuesGenerator(new QueryValuesGeneratorOptions { ConnectionSupport = new TestConnectionSupport(connectionString), DatabaseName = Database, Query = "SELECT id * 10, name FROM colors WHERE id > 1", SeedValue = 3 });

      List<long> values = Enumerable.Range(0, 100).Select(i => Convert.ToInt64(generator.Generate(null))).ToList();

      Assert.Equal(new long[] { 20, 30, 40, 50 }, values.Distinct().OrderBy(v => v));
    }

    [Fact]
    public void AMissingTableOrColumnIsReported()
    {
      var connection = new TestConnectionSupport(connectionString);

      Assert.Empty(new TableOptions { ConnectionSupport = connection, DatabaseName = Database, TableName = "colors", ColumnName = "name" }.Validate());
      Assert.Contains("does not exist", new TableOptions { ConnectionSupport = connection, DatabaseName = Database, TableName = "shades", ColumnName = "name" }.Validate().Single().ToString());
      Assert.Contains("column hue", new TableOptions { ConnectionSupport = connection, DatabaseName = Database, TableName = "colors", ColumnName = "hue" }.Validate().Single().ToString());
    }
  }
}

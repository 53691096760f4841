using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using bs;
using DataGeneration.Support;
using Devart.Data.MySql;
using Devart.Shell;
using Devart.Shell.LanguageService;
using Devart.Shell.Studio;
using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.SytaTor.DataGeneration;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.MySql;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.DbObjects.MySql;
using Devart.SytaTor.MySql;
using Devart.SytaTor.Studio;
using ed;
using Xunit;
using static Tests.DataGeneration.TestMySql;

namespace Tests.DataGeneration
{
  public class GenerateDataCommandLineTests : IDisposable
  {
    private const string Database = "sytator_dg_cmd";

    private readonly string connectionString;
    private readonly string file = Path.Combine(Path.GetTempPath(), "sytator_cmd_" + Guid.NewGuid().ToString("N") + ".dgen");

    public GenerateDataCommandLineTests()
    {
      connectionString = TestMySql.ConnectionString;
      Execute(
        "DROP DATABASE IF EXISTS " + Database,
        "CREATE DATABASE " + Database,
        "CREATE TABLE " + Database + ".customers (id INT NOT NULL AUTO_INCREMENT PRIMARY KEY, age SMALLINT UNSIGNED NOT NULL, " +
        "balance DECIMAL(10,2) NOT NULL, created DATETIME NOT NULL, name VARCHAR(50) NOT NULL, code VARCHAR(20) NOT NULL UNIQUE, note VARCHAR(200) NULL) ENGINE=InnoDB",
        "CREATE TABLE " + Database + ".orders (id INT NOT NULL AUTO_INCREMENT PRIMARY KEY, customer_id INT NOT NULL, amount INT NOT NULL, " +
        "CONSTRAINT fk_cmd_orders_customers FOREIGN KEY (customer_id) REFERENCES customers (id)) ENGINE=InnoDB");
    }

    public void Dispose()
    {
      Execute("DROP DATABASE IF EXISTS " + Database);
      File.Delete(file);
    }

    private void SaveProject()
    {
      IocContainer root = new IocContainer();
      root.SetDefaultNativeContainer();
      IIocContainerBuilder mySql = root.CreateContainer(Devart.SytaTor.Constants.MySqlProviderId);
      mySql.RegisterSingletone(typeof(MySqlTokenSourceProvider), typeof(ITokenSourceProvider));
      mySql.RegisterSingletone(typeof(MySqlSchemaObjectNameConverter), typeof(ISchemaObjectNameConverter));
      mySql.RegisterSingletone(typeof(ColumnTypeHelper), typeof(IDgColumnTypeHelper));
      mySql.RegisterSingletone(typeof(MySqlDbObjectCache), typeof(IDbObjectCache));
      mySql.RegisterSingletone(typeof(CompareHelper), typeof(CompareHelper));
      mySql.RegisterSingletone(typeof(MySqlDgModelTests.TestComparisonService), typeof(IComparisonService));
      mySql.RegisterSingletone(typeof(MySqlDataGeneratorRegistrator), typeof(IDgRegistrator));
      ServiceManager.RegisterService<IIocContainer>(root);
      try
      {
        IIocContainer container = ServiceManager.GetContainer(Devart.SytaTor.Constants.MySqlProviderId);
        DgDocument document = new DgDocument(container, file, Devart.SytaTor.Constants.MySqlProviderId, null) { ConnectionString = connectionString };
        document.Settings.DatabaseName = Database;
        document.Settings.AllowNulls = true;
        document.Settings.IncludeNullsPercent = 30;
        foreach (DbTable table in container.Resolve<IDbObjectCache>().GetManager(new TestConnectionSupport(connectionString)).GetTables(Database).OrderBy(t => t.Name))
          document.AddTable(new MySqlDgHelper(container).CreateTable(table));
        MySqlIntegerGeneratorOptions amount = (MySqlIntegerGeneratorOptions)document.Tables.Single(t => t.Name == "orders").Columns.Single(c => c.Name == "amount").Options;
        amount.MinValue = 10;
        amount.MaxValue = 20;
        ((MySqlRegularExpressionGeneratorOptions)document.Tables.Single(t => t.Name == "customers").Columns.Single(c => c.Name == "code").Options).Expression = "[0-9A-Z]{12,20}";
        document.Save(file);
      }
      finally
      {
        ServiceManager.UnloadAllServices(true);
      }
    }

    private static int Run(params string[] args)
    {
      ProductInfoProvider productInfo = new ProductInfoProvider();
      string name = productInfo.GetString(ProductInfoString.ProductName);
      try
      {
        using (DataGeneratorShell shell = new DataGeneratorShell(new StudioInitParameters(productInfo) { ApplicationName = name, MainFormCaption = name }))
          return shell.Run(args);
      }
      finally
      {
        ServiceManager.SyncInvoke = null;
      }
    }

    [Fact]
    public void GenerateDataPopulatesTheProjectTablesWithoutAWindowAndReturnsZero()
    {
      SaveProject();

      Assert.Equal(0, Run("/generatedata", "/projectfile:" + file));

      List<object[]> customers = Query("SELECT id, code, note FROM " + Database + ".customers");
      Assert.All(customers, c => Assert.Matches("^[0-9A-Z]{12,20}$", (string)c[1]));
      List<object[]> orders = Query("SELECT customer_id, amount FROM " + Database + ".orders");
      Assert.Equal(1000, customers.Count);
      Assert.Equal(1000, orders.Count);
      Assert.Equal(1000, customers.Select(c => c[1]).Distinct().Count());
      Assert.Contains(customers, c => c[2] is DBNull);
      HashSet<int> ids = new HashSet<int>(customers.Select(c => Convert.ToInt32(c[0])));
      Assert.All(orders, o => Assert.Contains(Convert.ToInt32(o[0]), ids));
      Assert.All(orders, o => Assert.InRange(Convert.ToInt32(o[1]), 10, 20));

      Assert.Equal(0, Run("/generatedata", "/projectfile:" + file, "/rows:30", "/deletedata"));
      Assert.Equal(30, Query("SELECT id FROM " + Database + ".customers").Count);
      Assert.Equal(30, Query("SELECT id FROM " + Database + ".orders").Count);
    }

    [Fact]
    public void GenerateDataWithoutProjectFileIsAUsageError()
    {
      Assert.Equal(10, Run("/generatedata"));
      Assert.Equal(10, Run("/generatedata", "/projectfile:" + file));
    }

    [Fact]
    public void GenerateDataOnAFileThatIsNotAProjectReportsItAndReturns30()
    {
      File.WriteAllText(file, "not a project");
      TextWriter console = Console.Error;
      StringWriter errors = new StringWriter();
      Console.SetError(errors);
      try
      {
        Assert.Equal(30, Run("/generatedata", "/projectfile:" + file));
      }
      finally
      {
        Console.SetError(console);
      }
      Assert.Contains("The project file " + file + " cannot be opened", errors.ToString());
    }
  }
}

using System;
using System.Linq;
using Devart.Data.MySql;
using Devart.Shell;
using Devart.SytaTor;
using Devart.SytaTor.DataGeneration;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.MySql;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.MySql;
using Xunit;
using static Tests.DataGeneration.TestMySql;

namespace Tests.DataGeneration
{
  public class RecordsCountProviderTests : IDisposable
  {
    private const string Database = "sytator_dg_count";

    private readonly string connectionString;
    private readonly IIocContainer container;

    public RecordsCountProviderTests()
    {
      connectionString = TestMySql.ConnectionString;

      IocContainer root = new IocContainer();
      root.SetDefaultNativeContainer();
      new MySqlProviderIocRegistration().Register(root);
      new IocModuleRegistration().Register(root.CreateContainer(Devart.SytaTor.Constants.MySqlProviderId));
      ServiceManager.RegisterService<IIocContainer>(root);
      container = ServiceManager.GetContainer(Devart.SytaTor.Constants.MySqlProviderId);

      Execute(
        "DROP DATABASE IF EXISTS " + Database,
        "CREATE DATABASE " + Database,
        "CREATE TABLE " + Database + ".items (id INT NOT NULL AUTO_INCREMENT PRIMARY KEY, name VARCHAR(20) NULL)",
        "CREATE TABLE " + Database + ".`it's empty` (id INT NOT NULL)",
        "CREATE VIEW " + Database + ".items_view AS SELECT id FROM " + Database + ".items",
        "INSERT INTO " + Database + ".items (name) VALUES ('a'), ('b'), (NULL), ('d'), ('e'), ('f'), ('g')");
    }

    public void Dispose()
    {
      Execute("DROP DATABASE IF EXISTS " + Database);
      ServiceManager.UnloadAllServices(true);
    }

    [Fact]
    public void TheRegisteredProviderCountsTheRowsOfEachTableOfTheDatabase()
    {
      var settings = new DgSettings { ConnectionSupport = new TestConnectionSupport(connectionString), DatabaseName = Database };
      var tables = container.Resolve<IDbObjectCache>().GetManager(settings.ConnectionSupport).GetTables(Database)
        .ToDictionary(t => t.Name, t => new DgTable(t.Name, Database + "." + t.Name) { DbObject = t });
      IRecordsCountProvider provider = container.Resolve<IRecordsCountProvider>(settings);

      Assert.Equal("RecordsCountProvider", provider.GetType().Name);
      Assert.Equal(7L, provider.GetRecordsCount(settings, tables["items"]));
      Assert.Equal(0L, provider.GetRecordsCount(settings, tables["it's empty"]));

      Execute("INSERT INTO " + Database + ".items (name) VALUES ('h')");
      Assert.Equal(7L, provider.GetRecordsCount(settings, tables["items"]));
      Assert.Equal(8L, container.Resolve<IRecordsCountProvider>(settings).GetRecordsCount(settings, tables["items"]));
    }
  }
}

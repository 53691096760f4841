using System;
using System.Collections.Generic;
using System.Linq;
using DataGeneration.Support;
using Devart.Data.MySql;
using Devart.Shell;
using Devart.Shell.LanguageService;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.MySql;
using Devart.SytaTor.MySql;
using Devart.SytaTor.Repository;
using Xunit;
using static Tests.DataGeneration.TestMySql;

namespace Tests.DataGeneration
{
  public class MySqlMetadataReaderTests : IDisposable
  {
    private const string Database = "sytator_meta_test";

    private class TestLocation : ILocation
    {
    }

    private class NoInformationSchema : IServerInformation
    {
      public int ServerVersionNumber => 40100;

      public bool IsPropertySupported(string propertyName) => false;

      public object GetProperty(string propertyName) => false;

      public void SetProperty(string propertyName, object value)
      {
      }

      public void Refresh(Devart.Data.IDbConnectionExtension connection)
      {
      }
    }

    private readonly string connectionString;

    public MySqlMetadataReaderTests()
    {
      connectionString = TestMySql.ConnectionString;

      IocContainer root = new IocContainer();
      root.SetDefaultNativeContainer();
      IIocContainerBuilder mySql = root.CreateContainer(Devart.SytaTor.Constants.MySqlProviderId);
      mySql.RegisterSingletone(typeof(MySqlTokenSourceProvider), typeof(ITokenSourceProvider));
      mySql.RegisterSingletone(typeof(MySqlSchemaObjectNameConverter), typeof(ISchemaObjectNameConverter));
      ServiceManager.RegisterService<IIocContainer>(root);

      Execute(
        "DROP DATABASE IF EXISTS " + Database,
        "CREATE DATABASE " + Database,
        "CREATE TABLE " + Database + ".customers (id INT NOT NULL AUTO_INCREMENT PRIMARY KEY, age SMALLINT UNSIGNED NOT NULL, " +
        "balance DECIMAL(10,2) NOT NULL, born DATE NULL, created DATETIME(3) NOT NULL, name VARCHAR(50) NOT NULL, " +
        "status ENUM('new','active','gone') NOT NULL, tags SET('a','b') NULL, note VARCHAR(200) NULL) ENGINE=InnoDB MAX_ROWS=1000",
        "CREATE TABLE " + Database + ".orders (id INT NOT NULL AUTO_INCREMENT PRIMARY KEY, customer_id INT NOT NULL, " +
        "CONSTRAINT fk_orders_customers FOREIGN KEY (customer_id) REFERENCES customers (id)) ENGINE=InnoDB",
        "CREATE VIEW " + Database + ".active_customers AS SELECT id, name FROM " + Database + ".customers WHERE status = 'active'");
    }

    public void Dispose()
    {
      if (!string.IsNullOrEmpty(connectionString))
        Execute("DROP DATABASE IF EXISTS " + Database);
      ServiceManager.UnloadAllServices(true);
    }

    private IList<IDbObjectModel> Read(Func<ILocation, IDbObjectModel> parent, Func<string, IServerInformation> serverInfo)
    {
      using (MySqlConnection connection = new MySqlConnection(connectionString))
      {
        connection.Open();
        ServerReaderContext context = new ServerReaderContext(parent(new TestLocation()), Database, serverInfo(connection.ServerVersion), new MySqlSchemaObjectNameConverter(), new MySqlTypeHelper());
        return context.Read(new ColumnReaderProvider(), null, connection);
      }
    }

    private static MySqlDataTypeModel TypeOf(MySqlColumnModel column) => (MySqlDataTypeModel)column.DataType.Object;

    private static Dictionary<string, MySqlColumnModel> ColumnsOf(IList<IDbObjectModel> models, IDbObjectModel table)
    {
      return models.OfType<MySqlColumnModel>().Where(c => c.ParentUID == table.UID).ToDictionary(c => c.Name);
    }

    [Fact]
    public void ServerReadersFindTheTablesViewsAndColumnsWithTheirTypes()
    {
      IList<IDbObjectModel> models = Read(location => new ColumnReaderProvider().GetServerModel(location), version => new MySqlServerInformation(version));

      MySqlDatabaseModel database = models.OfType<MySqlDatabaseModel>().Single();
      Assert.Equal(Database, database.Name);
      Assert.Equal(new[] { "customers", "orders" }, models.OfType<MySqlTableModel>().Select(t => t.Name).OrderBy(n => n));
      MySqlTableModel customers = models.OfType<MySqlTableModel>().Single(t => t.Name == "customers");
      Assert.Equal("InnoDB", customers.Engine);
      Assert.Equal(1000u, customers.MaxRows);
      Assert.Equal(database.UID, customers.ParentUID);
      Assert.Equal("`sytator_meta_test`.`customers`", customers.FullName);
      MySqlViewModel view = models.OfType<MySqlViewModel>().Single();
      Assert.Equal("active_customers", view.Name);

      Dictionary<string, MySqlColumnModel> columns = ColumnsOf(models, customers);
      Assert.Equal(new[] { "age", "balance", "born", "created", "id", "name", "note", "status", "tags" }, columns.Keys.OrderBy(n => n));
      Assert.True(columns["id"].IsAutoIncrement);
      Assert.False(columns["id"].Nullable);
      Assert.False(columns["age"].IsAutoIncrement);
      Assert.Equal("SMALLINT", TypeOf(columns["age"]).Name);
      Assert.True(TypeOf(columns["age"]).IsUnsigned);
      Assert.Equal("DECIMAL", TypeOf(columns["balance"]).Name);
      Assert.Equal(10, TypeOf(columns["balance"]).Precision);
      Assert.Equal(2, TypeOf(columns["balance"]).Scale);
      Assert.Equal("DATE", TypeOf(columns["born"]).Name);
      Assert.True(columns["born"].Nullable);
      Assert.Equal("DATETIME", TypeOf(columns["created"]).Name);
      Assert.Equal(3, TypeOf(columns["created"]).Precision);
      Assert.Equal("VARCHAR", TypeOf(columns["name"]).Name);
      Assert.Equal(50, TypeOf(columns["name"]).Length);
      Assert.False(columns["name"].Nullable);
      Assert.True(columns["note"].Nullable);
      Assert.Equal(new[] { "new", "active", "gone" }, TypeOf(columns["status"]).EnumValues);
      Assert.Equal("SET", TypeOf(columns["tags"]).Name);
      Assert.Equal(new[] { "a", "b" }, TypeOf(columns["tags"]).EnumValues);

      Dictionary<string, MySqlColumnModel> viewColumns = ColumnsOf(models, view);
      Assert.Equal(new[] { "id", "name" }, viewColumns.Keys.OrderBy(n => n));
      Dictionary<string, MySqlColumnModel> orderColumns = ColumnsOf(models, models.OfType<MySqlTableModel>().Single(t => t.Name == "orders"));
      Assert.True(orderColumns["id"].IsAutoIncrement);
      Assert.False(orderColumns["customer_id"].IsAutoIncrement);
      Assert.False(orderColumns["customer_id"].Nullable);
      Assert.Equal("INT", TypeOf(orderColumns["customer_id"]).Name);
    }

    [Fact]
    public void ColumnsOfOneTableAreReadFromTheInformationSchemaAndWithShowColumns()
    {
      IList<IDbObjectModel> all = Read(location => new ColumnReaderProvider().GetServerModel(location), version => new MySqlServerInformation(version));
      MySqlTableModel orders = all.OfType<MySqlTableModel>().Single(t => t.Name == "orders");

      foreach (Func<string, IServerInformation> serverInfo in new Func<string, IServerInformation>[] { version => new MySqlServerInformation(version), version => new NoInformationSchema() })
      {
        IList<IDbObjectModel> models = Read(location => orders, serverInfo);
        Dictionary<string, MySqlColumnModel> columns = ColumnsOf(models, orders);
        Assert.Equal(new[] { "customer_id", "id" }, columns.Keys.OrderBy(n => n));
        Assert.True(columns["id"].IsAutoIncrement);
        Assert.False(columns["customer_id"].Nullable);
        Assert.Equal("INT", TypeOf(columns["customer_id"]).Name);
      }
    }
  }
}

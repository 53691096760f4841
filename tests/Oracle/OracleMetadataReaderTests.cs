using System;
using System.Collections.Generic;
using System.Linq;
using Devart.Data.Oracle;
using Devart.SytaTor;
using Devart.SytaTor.DataGeneration.Oracle;
using Devart.SytaTor.DbObjectModels.Oracle;
using Devart.SytaTor.Oracle;
using Devart.SytaTor.Repository;
using Devart.SytaTor.Repository.Oracle;
using Xunit;

namespace Tests.Oracle
{
  public class OracleMetadataReaderTests : IDisposable
  {
    private const string Schema = "sytator_oracle_meta";

    private class TestConnectionSupport : IDataConnectionSupport, IDataConnectionModel
    {
      public IDataConnectionModel DataConnectionModel { get { return this; } }
      public string ServerIdentity { get { return string.Empty; } }

      public TestConnectionSupport(SchemaType schemaType)
      {
        SchemaType = schemaType;
      }

      public SchemaType SchemaType { get; set; }

      public string Database => throw new NotSupportedException();

      public object GetProperty(string propertyName, params object[] args) => throw new NotSupportedException();

      public object DbObjectManager => throw new NotSupportedException();

      public IDataConnection DataConnection => null;

      public Guid Provider => Devart.SytaTor.Constants.OracleProviderId;

      public DataConnectionFactory Factory => new DataConnectionFactory(Provider);

      public IServerInformation ServerInformation => null;

      public string ConnectionString { get => TestOracle.ConnectionString; set { } }

      public bool IsOpen => true;

      public void Open()
      {
      }
    }

    public OracleMetadataReaderTests()
    {
      TestOracle.Execute(
        "DROP SCHEMA IF EXISTS " + Schema + " CASCADE",
        "CREATE SCHEMA " + Schema,
        "CREATE TABLE " + Schema + ".orders (id numeric(10,0) NOT NULL, price numeric(8,2), note varchar(40), placed timestamp(0), stamped timestamp(3), zoned timestamptz(6), term interval year to month, wait interval day to second(2))",
        "CREATE TABLE " + Schema + ".customers (id integer NOT NULL, name varchar(20) NOT NULL)",
        "CREATE VIEW " + Schema + ".order_notes AS SELECT id, note FROM " + Schema + ".orders",
        "CREATE MATERIALIZED VIEW " + Schema + ".order_totals AS SELECT id, price FROM " + Schema + ".orders");
    }

    public void Dispose()
    {
      TestOracle.Execute("DROP SCHEMA IF EXISTS " + Schema + " CASCADE");
    }

    private IList<IDbObjectModel> Read(SchemaType schemaType)
    {
      using (OracleConnection connection = new OracleConnection(TestOracle.ConnectionString + ";Search Path=" + Schema + ",sys"))
      {
        connection.Open();
        var provider = new OracleServerReaderProvider();
        IDbObjectModel server = provider.GetServerModel(new ServerLocation(new TestConnectionSupport(schemaType)));
        var context = new ServerReaderContext(server, Schema, new OracleServerInformation(connection.ServerVersion, false), new OracleSchemaObjectNameConverter(), new OracleTypeHelper());
        return context.Read(provider, new TestConnectionSupport(schemaType), connection);
      }
    }

    private static OracleDataTypeModel TypeOf(IList<IDbObjectModel> models, string table, string column)
    {
      IDbObjectModel parent = models.Single(m => m.Name == table && m.Type != DbObjectType.Column);
      var model = models.OfType<OracleColumnModel>().Single(c => c.ParentUID == parent.UID && c.Name == column);
      return (OracleDataTypeModel)model.DataType.Object;
    }

    [Fact]
    public void ReadersDescribeTheSchemaTablesViewsAndColumnsUnderOracleTypeNames()
    {
      foreach (SchemaType schemaType in new[] { SchemaType.Current, SchemaType.Original })
      {
        IList<IDbObjectModel> models = Read(schemaType);

        OracleSchemaModel schema = models.OfType<OracleSchemaModel>().Single(s => s.Name == Schema);
        Assert.Equal(new[] { "customers", "orders" }, models.OfType<OracleTableModel>().Select(t => t.Name).OrderBy(n => n));
        Assert.All(models.OfType<OracleTableModel>(), t => Assert.Same(schema, t.Parent.Object));
        Assert.Equal("\"" + Schema + "\".\"orders\"", models.OfType<OracleTableModel>().Single(t => t.Name == "orders").FullName);
        Assert.Equal("order_notes", models.OfType<OracleViewModel>().Single().Name);
        Assert.Equal("order_totals", models.OfType<OracleMaterializedViewModel>().Single().Name);
        Assert.Equal(new object[] { "NUMBER", 8, 2 }, new object[] { TypeOf(models, "order_totals", "price").Name, TypeOf(models, "order_totals", "price").Precision, TypeOf(models, "order_totals", "price").Scale });
        Assert.Equal(8, models.OfType<OracleColumnModel>().Count(c => c.ParentUID == models.OfType<OracleTableModel>().Single(t => t.Name == "orders").UID));

        OracleDataTypeModel price = TypeOf(models, "orders", "price");
        Assert.Equal(new object[] { "NUMBER", 8, 2 }, new object[] { price.Name, price.Precision, price.Scale });
        OracleDataTypeModel note = TypeOf(models, "orders", "note");
        Assert.Equal(new object[] { "VARCHAR2", 40 }, new object[] { note.Name, note.Length });
        Assert.Equal("DATE", TypeOf(models, "orders", "placed").Name);
        Assert.Equal(new object[] { "TIMESTAMP", 3 }, new object[] { TypeOf(models, "orders", "stamped").Name, TypeOf(models, "orders", "stamped").Scale });
        Assert.Equal("TIMESTAMP WITH TIME ZONE", TypeOf(models, "orders", "zoned").Name);
        Assert.Equal("INTERVAL YEAR TO MONTH", TypeOf(models, "orders", "term").Name);
        Assert.Equal(new object[] { "INTERVAL DAY TO SECOND", 2 }, new object[] { TypeOf(models, "orders", "wait").Name, TypeOf(models, "orders", "wait").Scale });
        Assert.False(models.OfType<OracleColumnModel>().Single(c => c.Name == "name").Nullable);
      }
    }

    [Fact]
    public void ReadModelsBoundInARepositoryGiveTheGeneratorTheSchemasTables()
    {
      IList<IDbObjectModel> models = Read(SchemaType.Current);
      var repository = new ObjectRepository(models);
      new OracleDbObjectBinder(new Devart.Shell.IocContainer(), repository, models.OfType<OracleServerModel>().Single()).Bind();

      List<IDbObjectModel> tables = new OracleDgObjectRepositoryWrapper(repository).GetModels(DbObjectType.Table);

      Assert.Equal(new[] { "customers", "orders" }, tables.Select(t => t.Name).OrderBy(n => n));
      IDbObjectModel orders = tables.Single(t => t.Name == "orders");
      Assert.Equal(8, orders.Members.GetMembersOfType(DbObjectType.Column).Count);
      Assert.Equal(2, models.OfType<OracleViewModel>().Single().Members.GetMembersOfType(DbObjectType.Column).Count);
    }
  }
}

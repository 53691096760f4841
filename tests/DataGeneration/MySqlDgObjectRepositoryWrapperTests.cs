using System.Collections.Generic;
using System.Linq;
using Devart.SytaTor;
using Devart.SytaTor.DataGeneration.MySql;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.Repository;
using Xunit;

namespace Tests.DataGeneration
{
  public class MySqlDgObjectRepositoryWrapperTests
  {
    private class Model : DbObjectModel
    {
      private readonly DbObjectType type;

      public Model(string name, DbObjectType type)
        : base(null, null)
      {
        Name = name;
        this.type = type;
      }

      public override DbObjectType Type => type;
    }

    [Fact]
    public void TheModelsOfATypeAreGatheredFromEveryDatabase()
    {
      var shop = new Model("shop", DbObjectType.Database);
      shop.Members.Add(new Model("orders", DbObjectType.Table));
      shop.Members.Add(new Model("orders_view", DbObjectType.View));
      var crm = new Model("crm", DbObjectType.Database);
      crm.Members.Add(new Model("clients", DbObjectType.Table));
      var repository = new ObjectRepository(new[] { shop, crm });

      List<IDbObjectModel> tables = new MySqlDgObjectRepositoryWrapper(repository).GetModels(DbObjectType.Table);

      Assert.Equal(new[] { "orders", "clients" }, tables.Select(t => t.Name));
    }
  }
}

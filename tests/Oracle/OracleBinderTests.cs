using System.Linq;
using Devart.Shell;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.Oracle;
using Devart.SytaTor.Repository;
using Xunit;

namespace Tests.Oracle
{
  public class OracleBinderTests
  {
    private static ObjectModelName Name(string name)
    {
      return new ObjectModelName(null) { Parts = { { "Name", name } } };
    }

    private static T Child<T>(T model, string parentName, DbObjectType parentType) where T : DbObjectModel
    {
      model.Parent = new DbObjectReference { Name = parentName, Type = parentType };
      return model;
    }

    [Fact]
    public void TheRegisteredBinderLinksATablesColumnsIndexesAndTriggers()
    {
      var server = new OracleServerModel(null);
      var schema = Child(new OracleSchemaModel(Name("HR"), null), null, DbObjectType.Server);
      var table = Child(new OracleTableModel(Name("EMP"), null), "HR", DbObjectType.Database);
      var id = Child(new OracleColumnModel(Name("ID"), null), "EMP", DbObjectType.Table);
      var name = Child(new OracleColumnModel(Name("NAME"), null), "EMP", DbObjectType.Table);
      var index = Child(new OracleIndexModel(Name("EMP_PK"), null) { IsUnique = true }, "EMP", DbObjectType.Table);
      index.AddReference(new DbObjectReference { Name = "ID", Type = DbObjectType.Column, Description = "TargetColumns" });
      var trigger = Child(new TriggerModel(Name("EMP_BI"), null), "EMP", DbObjectType.Table);
      trigger.AddReference(new DbObjectReference { Name = "EMP", Type = DbObjectType.Table, Description = "TargetObject" });
      var repository = new ObjectRepository(new IDbObjectModel[] { server, schema, trigger, index, table, id, name });

      TestHost.Run(() =>
      {
        IIocContainer container = ServiceManager.GetService<IIocContainer>();
        container.Resolve<IDbObjectBinder>(container, repository, server).Bind();
      });

      Assert.Same(schema, table.Parent.Object);
      Assert.Equal(new[] { "ID", "NAME" }, table.Members.GetMembersOfType(DbObjectType.Column).Select(c => c.Name));
      Assert.Same(index, table.Members.GetMembersOfType(DbObjectType.Index).Single());
      Assert.Same(id, index.Columns.Single().Object);
      Assert.True(id.IsUnique);
      Assert.False(name.IsUnique);
      Assert.Same(table, trigger.Target.Object);
      Assert.Contains(trigger, table.Dependencies);
      Assert.Same(trigger, table.Members.GetMembersOfType(DbObjectType.Trigger).Single());
    }
  }
}

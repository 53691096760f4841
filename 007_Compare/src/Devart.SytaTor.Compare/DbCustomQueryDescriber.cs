using System.Data;
using System.Data.Common;
using Devart.Shell;
using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.Compare
{
  public class DbCustomQueryDescriber
  {
    private readonly IIocContainer container;

    public DbCustomQueryDescriber(IIocContainer container)
    {
      this.container = container;
    }

    public void DescribeQuery(DbCustomQuery query)
    {
      query.Columns.Clear();
      using (DbConnection connection = container.Resolve<DbProviderFactory>().CreateConnection())
      {
        connection.ConnectionString = query.ConnectionSupport.ConnectionString;
        connection.Open();
        using (DbCommand command = connection.CreateCommand())
        {
          command.CommandText = query.SourceText;
          using (DbDataReader reader = command.ExecuteReader(CommandBehavior.SchemaOnly))
          {
            for (int i = 0; i < reader.FieldCount; i++)
              query.Columns.Add(new Devart.SytaTor.DbObjects.DbColumn { Name = reader.GetName(i), DataType = new DbDataType { Name = reader.GetDataTypeName(i) } });
          }
        }
      }
    }
  }
}

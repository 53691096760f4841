using System.Collections.Generic;
using System.Data.Common;
using Devart.Shell;
using Devart.SytaTor.Controls;

namespace Devart.SytaTor.MySql
{
  public class MySqlDatabaseDestinationPresenter : IDatabaseDestinationPresenter
  {
    public IList<string> GetDatabases(IDataConnectionSupport connectionSupport)
    {
      List<string> databases = new List<string>();
      using (DbConnection connection = ServiceManager.GetContainer(connectionSupport.Provider).Resolve<DbProviderFactory>().CreateConnection())
      {
        connection.ConnectionString = connectionSupport.ConnectionString;
        connection.Open();
        using (DbCommand command = connection.CreateCommand())
        {
          command.CommandText = "SHOW DATABASES";
          using (DbDataReader reader = command.ExecuteReader())
            while (reader.Read())
              databases.Add(reader.GetString(0));
        }
      }
      return databases;
    }
  }
}

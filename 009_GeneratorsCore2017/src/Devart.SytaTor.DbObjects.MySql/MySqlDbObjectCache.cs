using System.Collections.Generic;
using Devart.Data.MySql;

namespace Devart.SytaTor.DbObjects.MySql
{
  public class MySqlDbObjectCache : IDbObjectCache
  {
    private readonly Dictionary<string, MySqlDbObjectManager> managers = new Dictionary<string, MySqlDbObjectManager>();
    private readonly Dictionary<string, IList<string>> databaseNames = new Dictionary<string, IList<string>>();

    public DbObjectManager GetManager(IDataConnectionSupport connectionSupport)
    {
      MySqlDbObjectManager manager;
      if (!managers.TryGetValue(connectionSupport.ConnectionString, out manager))
      {
        manager = new MySqlDbObjectManager(connectionSupport);
        managers.Add(connectionSupport.ConnectionString, manager);
      }
      return manager;
    }

    public void ResetDatabaseNamesCache(IDataConnectionSupport connectionSupport)
    {
      databaseNames.Remove(connectionSupport.ConnectionString);
    }

    public IList<string> GetDatabaseNames(IDataConnectionSupport connectionSupport)
    {
      IList<string> names;
      if (!databaseNames.TryGetValue(connectionSupport.ConnectionString, out names))
      {
        names = new List<string>();
        using (MySqlConnection connection = new MySqlConnection(connectionSupport.ConnectionString))
        {
          connection.Open();
          using (MySqlCommand command = new MySqlCommand("SHOW DATABASES", connection))
          using (MySqlDataReader reader = command.ExecuteReader())
          {
            while (reader.Read())
              names.Add(reader.GetString(0));
          }
        }
        databaseNames.Add(connectionSupport.ConnectionString, names);
      }
      return names;
    }
  }
}

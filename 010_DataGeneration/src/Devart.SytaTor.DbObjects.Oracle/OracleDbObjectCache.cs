using System.Collections.Generic;
using Devart.Data.Oracle;

namespace Devart.SytaTor.DbObjects.Oracle
{
  public class OracleDbObjectCache : IDbObjectCache
  {
    private readonly Dictionary<string, OracleDbObjectManager> managers = new Dictionary<string, OracleDbObjectManager>();
    private readonly Dictionary<string, IList<string>> schemaNames = new Dictionary<string, IList<string>>();

    public DbObjectManager GetManager(IDataConnectionSupport connectionSupport)
    {
      OracleDbObjectManager manager;
      if (!managers.TryGetValue(connectionSupport.ConnectionString, out manager))
      {
        manager = new OracleDbObjectManager(connectionSupport);
        managers.Add(connectionSupport.ConnectionString, manager);
      }
      return manager;
    }

    public void ResetDatabaseNamesCache(IDataConnectionSupport connectionSupport)
    {
      schemaNames.Remove(connectionSupport.ConnectionString);
    }

    public IList<string> GetDatabaseNames(IDataConnectionSupport connectionSupport)
    {
      IList<string> names;
      if (!schemaNames.TryGetValue(connectionSupport.ConnectionString, out names))
      {
        names = new List<string>();
        using (OracleConnection connection = new OracleConnection(connectionSupport.ConnectionString))
        {
          connection.Open();
          using (OracleCommand command = new OracleCommand("SELECT username FROM all_users ORDER BY username", connection))
          using (var reader = command.ExecuteReader())
          {
            while (reader.Read())
              names.Add(reader.GetString(0));
          }
        }
        schemaNames.Add(connectionSupport.ConnectionString, names);
      }
      return names;
    }
  }
}

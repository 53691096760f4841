using System.Collections.Generic;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;
using Devart.SytaTor;
using Devart.SytaTor.SchemaTools;
using Devart.SytaTor.UI.Interfaces;

namespace Devart
{
  internal class DatabaseComboBoxPresenter : IDatabaseComboBoxPresenter
  {
    private readonly bool includeSystemDatabases;

    public DatabaseComboBoxPresenter(bool includeSystemDatabases)
    {
      this.includeSystemDatabases = includeSystemDatabases;
    }

    public IDataConnectionSupport ConnectionSupport { get; set; }

    public Task<IList<string>> GetDatabasesAsync(CancellationToken token)
    {
      ScriptConnectionSupport connectionSupport = ConnectionSupport as ScriptConnectionSupport;
      return Task.Run(() =>
      {
        IList<string> databases = new List<string>();
        if (connectionSupport == null)
          return databases;
        if (!connectionSupport.IsOpen)
          connectionSupport.Open();
        using (DbCommand command = connectionSupport.Connection.CreateCommand())
        {
          command.CommandText = "SELECT name FROM sys.databases" + (includeSystemDatabases ? string.Empty : " WHERE database_id > 4") + " ORDER BY name";
          using (DbDataReader reader = command.ExecuteReader())
            while (reader.Read() && !token.IsCancellationRequested)
              databases.Add(reader.GetString(0));
        }
        return databases;
      }, token);
    }
  }
}

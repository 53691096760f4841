namespace Devart.SytaTor.SqlComplete
{
  using System.Collections.Generic;

  public static class SqlCompleteUtils
  {
    private static readonly Dictionary<string, string> serverScopes = new Dictionary<string, string>();

    public static string GetConnectionScopeMoniker(IDataConnectionSupport connection)
    {
      return connection.Factory.Guid.ToString("B") + ":" + connection.DataConnection?.Name;
    }

    public static void AddServerScope(IDataConnectionSupport connection, string database)
    {
      lock (serverScopes)
        serverScopes[GetConnectionScopeMoniker(connection)] = database;
    }

    public static string GetServerScope(string moniker)
    {
      lock (serverScopes)
        return serverScopes.TryGetValue(moniker, out string database) ? database : null;
    }
  }
}

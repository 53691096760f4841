using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Devart.SytaTor;

namespace Devart.Shell.Studio
{
  public class DataConnectionService : IDataConnectionService, ICollection
  {
    public event EventHandler<ConnectionEventArgs> ConnectionRemoved;

    public int Count
    {
      get { return DataConnectionUtils.Connections.Count; }
    }

    public object SyncRoot
    {
      get { return DataConnectionUtils.Connections; }
    }

    public bool IsSynchronized
    {
      get { return false; }
    }

    public void CopyTo(Array array, int index)
    {
      ((ICollection)DataConnectionUtils.Connections).CopyTo(array, index);
    }

    public IEnumerator GetEnumerator()
    {
      return DataConnectionUtils.Connections.GetEnumerator();
    }

    public IDataConnection FindConnection(IDataConnectionModel connectionModel)
    {
      return FindConnection(connectionModel, null);
    }

    public IDataConnection FindConnection(IDataConnectionModel connectionModel, string name)
    {
      return DataConnectionUtils.GetConnections(connectionModel.Provider).FirstOrDefault(c => (name == null || c.Name == name) && string.Equals(c.ConnectionSupport?.ConnectionString, connectionModel.ConnectionString, StringComparison.OrdinalIgnoreCase));
    }

    public IEnumerable<IDataConnection> GetConnections()
    {
      return DataConnectionUtils.Connections;
    }

    public IDataConnection GetDefaultConnection(Guid provider)
    {
      IDataConnection current = DataConnectionUtils.GetCurrentConnection();
      return current != null && current.Provider == provider ? current : DataConnectionUtils.GetConnections(provider).FirstOrDefault();
    }

    public void AddConnection(IDataConnectionSupport connectionSupport)
    {
      if (FindConnection(connectionSupport.DataConnectionModel) == null)
        DataConnectionUtils.Connections.Add(new StudioConnection { Name = connectionSupport.DataConnection?.Name, Provider = connectionSupport.Provider, ConnectionString = connectionSupport.ConnectionString });
    }

    public void RemoveConnection(IDataConnection connection)
    {
      DataConnectionUtils.Connections.Remove(connection);
      ConnectionRemoved?.Invoke(this, new ConnectionEventArgs(connection));
    }

    public IDataConnection PromptAndAddConnection(Guid provider, bool setDefault)
    {
      StudioConnection connection = new StudioConnection { Provider = provider };
      return StudioCommands.EditConnection(connection, ServiceManager.Windows.DialogOwner) ? connection : null;
    }
  }
}

using System;
using System.Collections.Generic;

namespace Devart.SytaTor
{
  public interface IDataConnectionService
  {
    IDataConnection FindConnection(IDataConnectionModel connectionModel);

    IDataConnection FindConnection(IDataConnectionModel connectionModel, string name);

    IEnumerable<IDataConnection> GetConnections();

    event EventHandler<ConnectionEventArgs> ConnectionRemoved;

    IDataConnection GetDefaultConnection(System.Guid provider);

    void AddConnection(IDataConnectionSupport connectionSupport);

    IDataConnection PromptAndAddConnection(System.Guid provider, bool setDefault);
  }
}

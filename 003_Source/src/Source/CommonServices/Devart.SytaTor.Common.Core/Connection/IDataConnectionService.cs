using System;
using System.Collections.Generic;

namespace Devart.SytaTor
{
  [System.Runtime.InteropServices.Guid("C78223C5-C442-4F45-BB4E-F575F9C48D76")]
  public interface IDataConnectionService
  {
    IDataConnection FindConnection(IDataConnectionModel connectionModel);

    IDataConnection FindConnection(IDataConnectionModel connectionModel, string name);

    IEnumerable<IDataConnection> GetConnections();

    event EventHandler<ConnectionEventArgs> ConnectionRemoved;

    IDataConnection GetDefaultConnection(System.Guid provider);
  }
}

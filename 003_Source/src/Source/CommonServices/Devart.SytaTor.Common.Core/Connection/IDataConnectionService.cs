using System;
using System.Collections.Generic;

namespace Devart.SytaTor
{
  [System.Runtime.InteropServices.Guid("02508E5B-660B-4A91-983E-A79B10A9495C")]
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

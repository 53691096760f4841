using System;
using System.Collections.Generic;
using System.Linq;
using Devart.Shell;

namespace Devart.SytaTor
{
  public static class DataConnectionUtils
  {
    public static readonly List<IDataConnection> Connections = new List<IDataConnection>();

    public static IDataConnection GetCurrentConnection()
    {
      ISqlDocument document = (ServiceManager.Windows.ActiveWindow as IDocumentWindow)?.Document as ISqlDocument;
      return document?.ConnectionSupport?.DataConnection;
    }

    public static IEnumerable<IDataConnection> GetConnections(Guid provider)
    {
      return Connections.Where(c => c.Provider == provider);
    }
  }
}

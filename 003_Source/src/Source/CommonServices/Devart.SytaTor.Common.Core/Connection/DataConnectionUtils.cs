using System;
using System.Collections.Generic;
using System.Data.Common;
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

    public static IDataConnection CreateDocumentConnection(IDataConnectionModel connectionModel, string documentName, ConnectionCreationOptions options)
    {
      return Connections.FirstOrDefault(c => c.Provider == connectionModel.Provider && c.ConnectionSupport != null && string.Equals(c.ConnectionSupport.ConnectionString, connectionModel.ConnectionString, StringComparison.OrdinalIgnoreCase));
    }

    public static DbCommand CreateCommand(this IDataConnectionSupport connectionSupport, string commandText)
    {
      DbCommand command = ServiceManager.GetContainer(connectionSupport.Provider).Resolve<DbProviderFactory>().CreateCommand();
      if (commandText != null)
        command.CommandText = commandText;
      return command;
    }
  }
}

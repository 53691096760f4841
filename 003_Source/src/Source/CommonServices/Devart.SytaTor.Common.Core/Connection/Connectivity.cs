using System;
using Devart.Shell;

namespace Devart.SytaTor
{
  public static class Connectivity
  {
    public static IDataConnection CreateConnection(Guid providerId, string connectionString)
    {
      IIocContainer container = ServiceManager.GetContainer(providerId);
      return connectionString == null
        ? (IDataConnection)container.Resolve(typeof(IDataConnection))
        : (IDataConnection)container.Resolve(typeof(IDataConnection), connectionString);
    }
  }
}

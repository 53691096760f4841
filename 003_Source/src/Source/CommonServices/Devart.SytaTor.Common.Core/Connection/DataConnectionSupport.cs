using System;

namespace Devart.SytaTor
{
  public class DataConnectionSupport : IDataConnectionSupport
  {
    public DataConnectionSupport(Guid provider, string connectionString)
    {
      Provider = provider;
      ConnectionString = connectionString;
    }

    public IDataConnection DataConnection
    {
      get { return null; }
    }

    public Guid Provider { get; private set; }

    public IServerInformation ServerInformation
    {
      get { return null; }
    }

    public string ConnectionString { get; private set; }

    public SchemaType SchemaType { get; set; }
  }
}

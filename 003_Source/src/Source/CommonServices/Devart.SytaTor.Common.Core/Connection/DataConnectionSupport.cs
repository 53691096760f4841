using System;
using System.Data.Common;
using Devart.Shell;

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

    public bool IsOpen { get; private set; }

    public void Open()
    {
      using (DbConnection connection = ServiceManager.GetContainer(Provider).Resolve<DbProviderFactory>().CreateConnection())
      {
        connection.ConnectionString = ConnectionString;
        connection.Open();
      }
      IsOpen = true;
    }
  }
}

using System;

namespace Devart.SytaTor
{
  public interface IDataConnectionSupport
  {
    IDataConnection DataConnection { get; }

    Guid Provider { get; }

    DataConnectionFactory Factory { get; }

    IServerInformation ServerInformation { get; }

    string ConnectionString { get; set; }

    SchemaType SchemaType { get; set; }

    bool IsOpen { get; }

    string Database { get; }

    IDataConnectionModel DataConnectionModel { get; }

    string ServerIdentity { get; }

    void Open();

    object GetProperty(string propertyName, params object[] args);

    object DbObjectManager { get; }
  }
}

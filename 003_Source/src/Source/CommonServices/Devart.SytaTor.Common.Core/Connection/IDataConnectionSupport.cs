using System;

namespace Devart.SytaTor
{
  public interface IDataConnectionSupport
  {
    IDataConnection DataConnection { get; }

    Guid Provider { get; }

    IServerInformation ServerInformation { get; }

    string ConnectionString { get; }

    SchemaType SchemaType { get; }

    bool IsOpen { get; }

    void Open();
  }
}

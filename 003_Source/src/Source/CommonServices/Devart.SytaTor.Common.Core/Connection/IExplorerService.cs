using System;

namespace Devart.SytaTor
{
  public interface IExplorerService
  {
    IDataConnection CurrentConnection { get; }

    event EventHandler<ConnectionEventArgs> CurrentConnectionChanged;

    event DataObjectCreatedEventHandler DataObjectCreated;
  }
}

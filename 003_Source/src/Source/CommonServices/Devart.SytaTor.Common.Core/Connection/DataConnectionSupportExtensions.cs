using System;
using Devart.Shell;

namespace Devart.SytaTor
{
  public static class DataConnectionSupportExtensions
  {
    public static void OpenFromAsyncOperation(this IDataConnectionSupport connectionSupport, IAsyncOperation operation)
    {
      if (operation.CancelRequested)
        throw new OperationCanceledException();
      connectionSupport.Open();
    }

    extension(IDataConnectionSupport connectionSupport)
    {
      public int ServerVersion
      {
        get { return connectionSupport.ServerInformation != null ? connectionSupport.ServerInformation.ServerVersionNumber : 0; }
      }

      public bool IsSameConnection(IDataConnectionSupport other)
      {
        return connectionSupport == other || other != null && connectionSupport.Provider == other.Provider && connectionSupport.ConnectionString == other.ConnectionString;
      }
    }

    extension(Guid providerId)
    {
      public IIocContainer GetContainer()
      {
        return ServiceManager.GetContainer(providerId);
      }
    }
  }
}

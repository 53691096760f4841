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
  }
}

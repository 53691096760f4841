using System;

namespace Devart.SytaTor.Repository.Describe
{
  public interface IErrorHandler
  {
    bool HandleError(Exception exception);
  }
}

using System;

namespace Devart.SytaTor.Compare
{
  public class ObjectAlreadyExistsException : Exception
  {
  }
}

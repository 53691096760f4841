using System;

namespace Devart.SytaTor.Compare
{
  public class SynchronizationException : Exception
  {
  }
}

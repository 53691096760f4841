using System;

namespace Devart.SytaTor
{
  public interface IDataConnection
  {
    Guid Provider { get; }

    IDataConnectionSupport ConnectionSupport { get; }
  }
}

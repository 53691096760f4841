using System;

namespace Devart.SytaTor
{
  public interface IDataConnection
  {
    Guid Provider { get; }

    string Name { get; }

    IDataConnectionSupport ConnectionSupport { get; }

    System.Collections.Generic.IDictionary<string, string> SecurityInfo { get; }
  }
}

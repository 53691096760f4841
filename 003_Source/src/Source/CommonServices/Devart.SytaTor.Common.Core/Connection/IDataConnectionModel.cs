using System;

namespace Devart.SytaTor
{
  public interface IDataConnectionModel
  {
    string ConnectionString { get; }

    Guid Provider { get; }
  }
}

using System;

namespace Devart.SytaTor
{
  public class DataConnectionFactory
  {
    public DataConnectionFactory(Guid guid)
    {
      Guid = guid;
    }

    public Guid Guid { get; }
  }
}

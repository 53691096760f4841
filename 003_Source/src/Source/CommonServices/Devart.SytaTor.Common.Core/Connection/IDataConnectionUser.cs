using System.Collections.Generic;

namespace Devart.SytaTor
{
  public interface IDataConnectionUser
  {
    IList<IDataConnection> UsedConnections { get; }
  }
}

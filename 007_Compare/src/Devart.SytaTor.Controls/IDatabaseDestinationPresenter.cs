using System.Collections.Generic;

namespace Devart.SytaTor.Controls
{
  public interface IDatabaseDestinationPresenter
  {
    IList<string> GetDatabases(IDataConnectionSupport connectionSupport);
  }
}

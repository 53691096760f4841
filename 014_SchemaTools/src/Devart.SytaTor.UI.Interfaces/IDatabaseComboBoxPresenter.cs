using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Devart.SytaTor.UI.Interfaces
{
  public interface IDatabaseComboBoxPresenter
  {
    IDataConnectionSupport ConnectionSupport { get; set; }

    Task<IList<string>> GetDatabasesAsync(CancellationToken token);
  }
}

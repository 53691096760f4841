using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Devart.SytaTor.SchemaTools;
using Devart.SytaTor.UI.Interfaces;

namespace Devart.SytaTor.Controls
{
  public class DatabaseComboBox : ObjectComboBox
  {
    public bool AllowAddNewDatabase { get; set; }

    public IDatabaseComboBoxPresenter Presenter { get; set; }

    public async Task InitializeObjectsAsync(CancellationToken token)
    {
      IList<string> databases = Presenter == null ? new List<string>() : await Presenter.GetDatabasesAsync(token);
      token.ThrowIfCancellationRequested();
      SetObjects(new[] { SchemaToolsSR.AsInScript }.Concat(databases));
    }
  }
}

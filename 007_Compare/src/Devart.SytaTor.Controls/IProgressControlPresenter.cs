using System.ComponentModel;
using Devart.SytaTor.UI;

namespace Devart.SytaTor.Controls
{
  public interface IProgressControlPresenter
  {
    BindingList<TaskViewModel> DataSource { get; }

    void Cancel();

    void Skip();
  }
}
